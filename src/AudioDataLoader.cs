using System;
using UnityEngine;


/// <summary>
/// Loads AudioSavedData assets from XML, either from an asset-list file or from an asset list.
/// </summary>
[Serializable]
public class AudioDataLoader : XmlAssetLoader<AudioSavedData>
{
	#region Constructors
	public AudioDataLoader( TextAsset zAssetListFile )
		: base( zAssetListFile )
	{
	}
	
	
	public AudioDataLoader( AssetList zAssetList )
		: base( zAssetList )
	{
	}
	#endregion
}
