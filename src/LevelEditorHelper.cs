/*
 * Static helpers for the level editor: a fixed palette of path colours, a default two-point path,
 * and saving or cloning levels through XmlHelper. Save paths are built by prefixing a
 * Resources-relative path and adding the extension. Application.dataPath is used for the disk
 * write, and "Assets/Resources/" is used for the returned project path.
 */
using UnityEngine;
using System.Xml.Serialization;

public static class LevelEditorHelper
{
	public static Color GetPathColor( int zPathIndex )
	{
		// Indices 0 to 17 get distinct colours; any other index, negatives included, falls back to
		// grey.
		switch( zPathIndex )
		{
		case 0: return IntColor( 255,	0,		 	0 );
		case 1: return IntColor( 255,	204,		0 );
		case 2: return IntColor( 0,		255,		204 );
		case 3: return IntColor( 204,	0,		 	255 );
		case 4: return IntColor( 0,		255,	 	68 );
		case 5: return IntColor( 255,	242,	 	191 );
		case 6: return IntColor( 0,		204,	 	255 );
		case 7: return IntColor( 255,	0,		 	170 );
		case 8: return IntColor( 255,	136,	 	0 );
		case 9: return IntColor( 204,	255,	 	0 );
		case 10: return IntColor( 0,	136,	 	255 );
		case 11: return IntColor( 153,	115,	 	130 );
		case 12: return IntColor( 217,	191,	 	255 );
		case 13: return IntColor( 0, 	68,			255 );
		case 14: return IntColor( 255, 	128,		128 );
		case 15: return IntColor( 160, 	0,			0 );
		case 16: return IntColor( 127, 	166,		83 );
		case 17: return IntColor( 255, 	217,		191 );

		default: return Color.grey;
		}
	}

	public static Color IntColor( int zRed, int zGreen, int zBlue )
	{
		// Maps channels from 0–255 to Unity's 0–1 floats, so 204 gives 0.8; the three-argument
		// Color sets alpha to 1.
		return new Color( zRed/255f, zGreen/255f, zBlue/255f );
	}

	public static LevelPath BuildNewPath( string zId )
	{
		SerializableVector2[] points = new SerializableVector2[2];
		// A new path runs diagonally from (-300, -300) to (300, 300).
		points[0] = new SerializableVector2( -300, -300 );
		points[1] = new SerializableVector2( 300,  300 );
		
		LevelPath path = new LevelPath( zId, points );

		return path;
	}

	public static string FullPathFromResourcePath( string zPathInResources, string zExtension )
	{
		return Application.dataPath + "/Resources/" + zPathInResources + zExtension;
	}

	public static string ProjectPathFromResourcePath( string zPathInResources, string zExtension )
	{
		return "Assets/Resources/" + zPathInResources + zExtension;
	}

	public static string SaveLevel( EditableLevelData zLevelData, string zPathInResources )
	{
		string fullPath = FullPathFromResourcePath( zPathInResources, ".xml" );
		UnityDebugLog.Log ("saving level to "+fullPath);
		XmlHelper.SaveToDisk( zLevelData, fullPath );

		return ProjectPathFromResourcePath( zPathInResources, ".xml" );
	}

	public static EditableLevelData CloneLevelAsEditable( LevelData zLevelData )
	{
		// Round-trips the level through XML to produce an EditableLevelData.
		return XmlHelper.MorphCloneThroughXml<LevelData, EditableLevelData>( zLevelData );
	}
}
