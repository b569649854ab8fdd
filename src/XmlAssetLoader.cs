using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;


/// <summary>
/// Loads XML assets listed in an asset list: each key names a TextAsset under Resources, read
/// with XmlSerializer the first time it is asked for and kept for later calls.
/// </summary>
[Serializable]
public class XmlAssetLoader<T>
{
	#region Constructors
	public XmlAssetLoader( TextAsset zAssetListFile )
		: this( new AssetList( zAssetListFile ) )
	{
	}


	public XmlAssetLoader( AssetList zAssetList )
	{
		assetList = zAssetList;
	}
	#endregion

	#region Public interface
	/// <summary>
	/// Every call for the same key returns the same object.
	/// </summary>
	public T GetAsset( string zKey )
	{
		T asset;

		if ( !loadedAssets.TryGetValue( zKey, out asset ) )
		{
			TextAsset textAsset = Resources.Load<TextAsset>( assetList.GetPath( zKey ) );

			XmlSerializer serializer = new XmlSerializer( typeof( T ) );
			using ( StringReader reader = new StringReader( textAsset.text ) )
			{
				asset = (T)serializer.Deserialize( reader );
			}

			loadedAssets.Add( zKey, asset );
		}

		return asset;
	}

	public string[] GetAssetKeys()
	{
		return assetList.Keys;
	}

	/// <summary>
	/// In the order of the asset list.
	/// </summary>
	public List<T> GetAllAssets()
	{
		List<T> allAssets = new List<T>();

		foreach ( string key in assetList.Keys )
		{
			allAssets.Add( GetAsset( key ) );
		}

		return allAssets;
	}

	/// <summary>
	/// The asset's path under Resources, without extension.
	/// </summary>
	public string GetFullAssetPath( string zKey )
	{
		return assetList.GetPath( zKey );
	}
	#endregion

	#region Private members
	private AssetList assetList;
	private Dictionary<string, T> loadedAssets = new Dictionary<string, T>();
	#endregion
}
