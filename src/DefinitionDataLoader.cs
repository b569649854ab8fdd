/*
 * Binds the generic XML asset loader to DefinitionData, forwarding a list file or an AssetList to
 * the base constructor.
 */
using UnityEngine;


[System.Serializable]
public class DefinitionDataLoader : XmlAssetLoader<DefinitionData>
{	
	public DefinitionDataLoader(TextAsset zAssetListFile)
		: base(zAssetListFile)
	{
	}
	
	public DefinitionDataLoader(AssetList zAssetList)
		: base(zAssetList)
	{
	}
}
