using System;
using UnityEngine;


/// <summary>
/// Loads LevelScript assets from XML, either from an asset-list file or from an asset list.
/// </summary>
[Serializable]
public class LevelScriptLoader : XmlAssetLoader<LevelScript>
{
	#region Constructors
	public LevelScriptLoader( TextAsset zAssetListFile )
		: base( zAssetListFile )
	{
	}
	
	
	public LevelScriptLoader( AssetList zAssetList )
		: base( zAssetList )
	{
	}
	#endregion
}
