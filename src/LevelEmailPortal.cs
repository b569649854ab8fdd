/*
 * Portal whose type is always EMAIL. The parameterless constructor is there for the XML serializer
 * and still sets that type through the base.
 */
using System;
using UnityEngine;


[Serializable]
public class LevelEmailPortal : LevelPortal
{
	#region Constructors
	public LevelEmailPortal( float zX, float zY, bool zFlipX ) : base( zX, zY, ePortalType.EMAIL, zFlipX ) {}

	[Obsolete( "For XML Serialization only!" )]
	public LevelEmailPortal() : base( ePortalType.EMAIL ) {}
	#endregion
}
