/*
 * Portal whose type is always USER. The parameterless constructor is for the XML serializer and
 * still sets that type through the base.
 */
using System;
using UnityEngine;


[Serializable]
public class LevelUserPortal : LevelPortal
{
	#region Constructors
	public LevelUserPortal( float zX, float zY, bool zFlipX ) : base( zX, zY, ePortalType.USER, zFlipX ) {}

	[Obsolete( "For XML Serialization only!" )]
	public LevelUserPortal() : base( ePortalType.USER ) {}
	#endregion
}
