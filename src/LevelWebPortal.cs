/*
 * Portal whose type is always WEB; the parameterless constructor is for the XML serializer and
 * still sets that type.
 */
using System;
using UnityEngine;


[Serializable]
public class LevelWebPortal : LevelPortal
{
	#region Constructors
	public LevelWebPortal( float zX, float zY, bool zFlipX ) : base( zX, zY, ePortalType.WEB, zFlipX ) {}

	[Obsolete( "For XML Serialization only!" )]
	public LevelWebPortal() : base( ePortalType.WEB ) {}
	#endregion
}
