using System;
using UnityEngine;


/// <summary>
/// Loads PlayerPartnerLevelData assets from XML, either from an asset-list file or from an asset
/// list.
/// </summary>
[Serializable]
public class PlayerPartnerLevelDataLoader : XmlAssetLoader<PlayerPartnerLevelData>
{
	#region Constructors
	public PlayerPartnerLevelDataLoader( TextAsset zAssetListFile )
		: base( zAssetListFile )
	{
	}
	
	
	public PlayerPartnerLevelDataLoader( AssetList zAssetList )
		: base( zAssetList )
	{
	}
	#endregion
}
