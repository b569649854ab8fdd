/*
 * Specialises XmlAssetLoader for LevelData; both constructors forward their argument to the base.
 */
using System;
using UnityEngine;



[Serializable]
public class LevelDataLoader : XmlAssetLoader<LevelData>
{
	#region Constructors
	public LevelDataLoader( TextAsset zAssetListFile ) : base( zAssetListFile )
	{
	}
	
	
	public LevelDataLoader( AssetList zAssetList ) : base( zAssetList )
	{
	}
	#endregion
}
