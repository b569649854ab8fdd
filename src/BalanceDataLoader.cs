/*
 * Binds the generic XML asset loader to BalanceData; both constructors only forward their argument
 * to the base loader.
 */
using System.Xml.Serialization;
using UnityEngine;


[System.Serializable]
public class BalanceDataLoader : XmlAssetLoader<BalanceData>
{	
	public BalanceDataLoader(TextAsset zAssetListFile)
		: base(zAssetListFile)
	{
	}
	
	public BalanceDataLoader(AssetList zAssetList)
		: base(zAssetList)
	{
	}
}
