/*
 * Base for portals: a position from SerializableVector2 plus a portal type, a horizontal flip flag
 * and an exit-upwards flag. Each subclass's constructors fix the type, which is kept out of XML
 * because the element name in LevelPortalCollection already picks the subclass. FlipX and
 * ExitUpwards are stored as attributes.
 */
using System;
using System.Xml.Serialization;


[Serializable]
public abstract class LevelPortal : SerializableVector2
{
	public LevelPortal( float zX, float zY, ePortalType zPortalType, bool zFlipX ) : base( zX, zY )
	{
		portalType = zPortalType;
		flipX = zFlipX;
	}
	
	/// <summary>
	/// Leaves the position and both flags at their defaults so that the serializer can fill them.
	/// </summary>
	[Obsolete( "For XML Serialization only!" )]
	public LevelPortal( ePortalType zPortalType )
	{
		portalType = zPortalType;
	}
	
	[XmlIgnore]
	public ePortalType PortalType { get { return portalType; } set { portalType = value; } }
	
	[XmlAttribute( "flipX" )]
	public bool FlipX { get { return flipX; } set { flipX = value; } }

	[XmlAttribute( "exitUpwards" )]
	public bool ExitUpwards { get { return exitUpwards; } set { exitUpwards = value; } }

	#region Public interface
	
	public void FlipInX()
	{
		flipX = !flipX;
	}
	
	#endregion
	
	#region Private members
	protected ePortalType portalType;
	protected bool flipX;
	protected bool exitUpwards;
	
	#endregion
}
