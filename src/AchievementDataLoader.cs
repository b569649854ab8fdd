/*
 * Binds the generic XML asset loader to AchievementData, passing either a list file or an
 * AssetList straight to the base constructor.
 */
using UnityEngine;


[System.Serializable]
public class AchievementDataLoader : XmlAssetLoader<AchievementData>
{	
	public AchievementDataLoader(TextAsset zAssetListFile)
		: base(zAssetListFile)
	{
	}
	
	public AchievementDataLoader(AssetList zAssetList)
		: base(zAssetList)
	{
	}
}
