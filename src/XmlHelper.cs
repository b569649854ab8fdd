using System.IO;
using System.Xml.Serialization;
using UnityEngine;


/// <summary>
/// XmlSerializer round trips: deep copies through XML, and XML files on disk. A relative file path
/// is taken under Application.persistentDataPath, an absolute one as is.
/// </summary>
public static class XmlHelper
{
	/// <summary>
	/// Only what the XML mappings cover is copied.
	/// </summary>
	public static T CloneThroughXml<T>( T zObject )
	{
		return MorphCloneThroughXml<T, T>( zObject );
	}

	/// <summary>
	/// Writes zObject as TFrom and reads the XML back as TTo, so the two types must share their
	/// root element, e.g. LevelData and EditableLevelData.
	/// </summary>
	public static TTo MorphCloneThroughXml<TFrom, TTo>( TFrom zObject )
	{
		StringWriter writer = new StringWriter();
		new XmlSerializer( typeof( TFrom ) ).Serialize( writer, zObject );

		using ( StringReader reader = new StringReader( writer.ToString() ) )
		{
			return (TTo)new XmlSerializer( typeof( TTo ) ).Deserialize( reader );
		}
	}

	public static void SaveToDisk<T>( T zObject, string zPath )
	{
		using ( FileStream stream = new FileStream( FullPath( zPath ), FileMode.Create ) )
		{
			new XmlSerializer( typeof( T ) ).Serialize( stream, zObject );
		}
	}

	/// <summary>
	/// Throws when the file is missing or does not hold a T.
	/// </summary>
	public static T LoadFromDisk<T>( string zPath )
	{
		using ( FileStream stream = new FileStream( FullPath( zPath ), FileMode.Open, FileAccess.Read ) )
		{
			return (T)new XmlSerializer( typeof( T ) ).Deserialize( stream );
		}
	}

	//---

	private static string FullPath( string zPath )
	{
		if ( Path.IsPathRooted( zPath ) )
		{
			return zPath;
		}

		return Path.Combine( Application.persistentDataPath, zPath );
	}
}
