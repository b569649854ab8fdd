/*
 * Portal whose type is always WEBMAIL. The parameterless constructor is for the XML serializer and
 * still sets that type through the base.
 */
using System;
using UnityEngine;


[Serializable]
public class LevelWebmailPortal : LevelPortal
{
	#region Constructors
	public LevelWebmailPortal( float zX, float zY, bool zFlipX ) : base( zX, zY, ePortalType.WEBMAIL, zFlipX ) {}

	[Obsolete( "For XML Serialization only!" )]
	public LevelWebmailPortal() : base( ePortalType.WEBMAIL ) {}
	#endregion
}
