using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// The asset-list format: plain text, one "key path" pair a line, the path relative to a Resources
/// folder and without extension. Blank lines are skipped; keys keep the order of the file.
/// </summary>
[Serializable]
public class AssetList
{
	#region Constructors
	public AssetList( TextAsset zAssetListFile )
		: this( zAssetListFile.text )
	{
	}


	public AssetList( string zAssetListText )
	{
		string[] lines = zAssetListText.Split( new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries );

		foreach ( string line in lines )
		{
			string trimmedLine = line.Trim();
			if ( trimmedLine.Length == 0 )
			{
				continue;
			}

			// The key is the first word, the path the rest of the line.
			string[] keyAndPath = trimmedLine.Split( new char[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries );

			keys.Add( keyAndPath[0] );
			paths.Add( keyAndPath[0], keyAndPath[1].Trim() );
		}
	}
	#endregion

	#region Public interface
	public string[] Keys { get { return keys.ToArray(); } }

	/// <summary>
	/// Throws KeyNotFoundException for a key the list does not hold.
	/// </summary>
	public string GetPath( string zKey )
	{
		return paths[zKey];
	}
	#endregion

	#region Private members
	private List<string> keys = new List<string>();
	private Dictionary<string, string> paths = new Dictionary<string, string>();
	#endregion
}
