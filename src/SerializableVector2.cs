using System;
using System.Xml.Serialization;
using UnityEngine;


/// <summary>
/// A 2D position that XmlSerializer can write, as "x" and "y" attributes. Converts implicitly to
/// and from Vector2.
/// </summary>
[Serializable]
public class SerializableVector2
{
	#region Constructors
	public SerializableVector2()
	{
	}

	public SerializableVector2( float zX, float zY )
	{
		x = zX;
		y = zY;
	}
	#endregion

	#region Public interface
	[XmlAttribute( "x" )]
	public float X { get { return x; } set { x = value; } }

	[XmlAttribute( "y" )]
	public float Y { get { return y; } set { y = value; } }

	public static implicit operator Vector2( SerializableVector2 zVector )
	{
		return new Vector2( zVector.x, zVector.y );
	}

	public static implicit operator SerializableVector2( Vector2 zVector )
	{
		return new SerializableVector2( zVector.x, zVector.y );
	}
	#endregion

	#region Private members
	private float x;
	private float y;
	#endregion
}
