using System;
using UnityEngine;


/// <summary>
/// Loads engine assets (prefabs, audio clips) through Resources by the key an asset list gives
/// them.
/// </summary>
[Serializable]
public class AssetLoader<T> where T : UnityEngine.Object
{
	#region Constructors
	public AssetLoader( TextAsset zAssetListFile )
	{
		assetList = new AssetList( zAssetListFile );
	}
	#endregion

	#region Public interface
	public T GetAsset( string zKey )
	{
		return Resources.Load<T>( assetList.GetPath( zKey ) );
	}

	public string[] GetAssetKeys()
	{
		return assetList.Keys;
	}
	#endregion

	#region Private members
	private AssetList assetList;
	#endregion
}
