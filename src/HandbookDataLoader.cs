/*
 * Binds the generic XML asset loader to HandbookData; both constructors only forward to the base.
 */
using UnityEngine;


[System.Serializable]
public class HandbookDataLoader : XmlAssetLoader<HandbookData>
{
	public HandbookDataLoader(TextAsset zAssetListFile)
		: base(zAssetListFile)
	{
	}

	public HandbookDataLoader(AssetList zAssetList)
		: base(zAssetList)
	{
	}
}
