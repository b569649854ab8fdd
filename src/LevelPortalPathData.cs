/*
 * Associates a path id with a portal type, both as attributes of a portalPath element; nothing
 * here checks that the id names an existing path.
 */
using System;
using System.Xml.Serialization;


[Serializable]
public class LevelPortalPathData
{
	public LevelPortalPathData () {}
	
    #region Public Interface

    [XmlAttribute( "pathId" )]
	public string PathId { get { return this.pathId; } set { this.pathId = value; } }

	[XmlAttribute( "portalType" )]
	public ePortalType PortalType { get { return this.portalType; } set { this.portalType = value; } }

	#endregion
	
	#region Private members
    private string pathId;
	private ePortalType portalType;
	#endregion
}
