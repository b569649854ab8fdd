/*
 * Root data for one level, read from a level XML element. It groups the level's settings with the
 * waves, portals, hubs, paths, sockets and linking records that describe its layout. GetPath looks
 * up a path by id, and Clone hands the whole object to XmlHelper to produce a separate copy.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

[Serializable]
[XmlRoot( "level" )]
public class LevelData
{
	#region Public Interface
	
	[XmlAttribute( "id" )]
	public int Id { get; set; }
		
	[XmlAttribute( "name" )]
	public string Name { get; set; }

	[XmlAttribute( "background" )]
	public string Background { get; set; }
	
	/// <summary>
	/// Kept as a plain string name; nothing in this class resolves it to a definition.
	/// </summary>
	[XmlAttribute( "baseInteractionPermissionDefinition" )]
	public string BaseInteractionPermissionDefinition { get; set; }
	
	[XmlAttribute( "startingCurrency" )]
    public float StartingCurrency { get; set; }

    [XmlElement( "description" )]
    public string Description { get; set; }

    /// <summary>
    /// Each level element under prerequisiteLevels supplies the id of one level listed as a
    /// prerequisite.
    /// </summary>
    [XmlArray( "prerequisiteLevels" )]
	[XmlArrayItem( "level" )]
	public LevelPrerequisites[] Prerequisites { get; set; }

	/// <summary>
	/// The array follows the document order of the wave elements.
	/// </summary>
	[XmlArray( "waves" )]
	[XmlArrayItem( "wave" )]
	public LevelWave[] Waves { get { return waves; } set { waves = value; } }

	[XmlElement( "portals" )]
	public LevelPortalCollection Portals { get { return portals; } set { portals = value; } }
	
	[XmlArray( "hubs" )]
	[XmlArrayItem( "hub" )]
	public LevelHub[] Hubs { get; set; }
	
	[XmlArray( "paths" )]
	[XmlArrayItem( "path" )]
	public LevelPath[] Paths { get { return paths; } set { paths = value; } }
	/// <summary>
	/// Linear search that returns the first path whose Id matches by string ==, or null when none
	/// does. It reads the paths field, so Paths must already be set or the loop throws.
	/// </summary>
	public LevelPath GetPath( string zPathId )
	{
		foreach ( LevelPath path in paths)
		{
			if (path.Id == zPathId)
				return path;
		}
		
		return null;
	}
	
	[XmlArray( "sockets" )]
	[XmlArrayItem( "socket" )]
	public LevelTowerSocket[] Sockets { get { return sockets; } set { sockets = value; } }

	[XmlArray( "virtualisationData" )]
	[XmlArrayItem( "virtualisation" )]
	public LevelVirtualisationData[] VirtualisationData { get { return virtualisationData; } set { virtualisationData = value; } }

	[XmlArray( "portalPathData" )]
	[XmlArrayItem( "portalPath" )]
	public LevelPortalPathData[] PortalPathData { get { return portalPathData; } set { portalPathData = value; } }

	public LevelData Clone()
	{
		return XmlHelper.CloneThroughXml<LevelData>( this );
	}
	
	#endregion
	
	#region Private members
	private LevelWave[] waves;
	/// <summary>
	/// These fields are protected so that subclasses can reach them directly, while waves stays
	/// private.
	/// </summary>
	protected LevelPortalCollection portals;
	protected LevelPath[] paths;
	protected LevelTowerSocket[] sockets;
    protected LevelVirtualisationData[] virtualisationData;//needs to be a list so we can have multiple trigger paths
	protected LevelPortalPathData[] portalPathData;//list so we can multiple portals
	#endregion
}
