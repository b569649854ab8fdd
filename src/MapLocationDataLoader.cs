using System;
using UnityEngine;


/// <summary>
/// Loads MapLocationData assets from XML, either from an asset-list file or from an asset list.
/// </summary>
[Serializable]
public class MapLocationDataLoader : XmlAssetLoader<MapLocationData>
{
	#region Constructors
	public MapLocationDataLoader( TextAsset zAssetListFile )
		: base( zAssetListFile )
	{
	}
	
	
	public MapLocationDataLoader( AssetList zAssetList )
		: base( zAssetList )
	{
	}
	#endregion
}
