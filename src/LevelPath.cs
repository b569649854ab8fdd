/*
 * A polyline of nodes that can be followed by distance. GetPosition walks the segments to turn a
 * distance along the path into a point, and Length is the sum of the segment lengths. The length
 * is cached in a nullable field. The id constructor and the add and delete edits recompute it, and
 * a path built through the serializer's constructor computes it on the first Length read.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;


[Serializable]
public class LevelPath : IFollowablePath
{
	#region Constructors
	[Obsolete("For Xml Serialization only!")]
	public LevelPath() {}
	
	
	public LevelPath( string zId, SerializableVector2[] zNodes )
	{
		id = zId;
		nodes = zNodes;
		
		CalculateLength();
	}
	#endregion
	
	#region IFollowablePath implementation


	/// <summary>
	/// Walks the segments in order while keeping the distance covered so far, and interpolates
	/// linearly inside the first segment whose end lies beyond zDistanceAlong. Example: for nodes
	/// (0,0),(10,0),(10,5), a distance of 12 passes the first segment (length 10) and lands 2/5 of
	/// the way along the second, giving (10,2). A negative distance falls in the first segment and
	/// extends backwards past the first node.
	/// </summary>
	public Vector2 GetPosition( float zDistanceAlong )
	{
		// An empty node array logs an error and returns the origin instead of throwing.
		if ( nodes.Length <= 0 )
		{
			Debug.LogError( "Attempt to find position on path with no nodes!" );
			return Vector2.zero;
		}
			
		if ( nodes.Length == 1 )
		{
			return nodes[0];
		}
		
		float totalDistance = 0f;
		
		int maxLoopLength = nodes.Length - 1;
		for ( int currentNodeIndex = 0; currentNodeIndex < maxLoopLength; ++currentNodeIndex )
		{
			Vector2 current = nodes[currentNodeIndex];
			Vector2 next = nodes[currentNodeIndex+1];
			
			float segmentLength = Vector2.Distance( current, next );
			if ( zDistanceAlong < ( totalDistance + segmentLength ) )
			{
				// This check guards the division below. It can only fire for a zero-length first
				// segment with a negative zDistanceAlong, because any later segment is reached
				// only after zDistanceAlong proved at least the distance covered so far.
				if ( segmentLength == 0.0f )
					return current;
				
				float fractionAlongSegment = (zDistanceAlong - totalDistance) / segmentLength;
				Vector2 direction = next - current;
				
				return current + ( direction * fractionAlongSegment );
			}
			
			totalDistance += segmentLength;
		}
		
		// Reached when zDistanceAlong is at least the full length, so the final node is returned,
		// the same point GetEnd gives.
		return nodes[nodes.Length - 1];
	}

	public Vector2 GetEnd()
	{
		// Unlike GetPosition, this indexes directly, so an empty node array throws
		// IndexOutOfRangeException.
		return nodes[nodes.Length - 1];
	}

	#endregion
	/// <summary>
	/// Not serialized, because it is derived from Nodes and computed on the first read when no
	/// constructor or edit has cached it yet.
	/// </summary>
	[XmlIgnore]
	public float Length
	{
		get
		{
			EnsureLengthCalculated();
			return length.Value;
		}
	}

	private void EnsureLengthCalculated()
	{
		if ( !length.HasValue )
			CalculateLength();
	}

	/// <summary>
	/// Sums the straight-line distances between neighbouring nodes, so zero or one node gives 0.
	/// Example: (0,0),(3,4),(3,10) gives 5 + 6 = 11.
	/// </summary>
	private void CalculateLength()
	{
		float total = 0;
		
		int maxLoopLength = nodes.Length - 1;
		for ( int current = 0; current < maxLoopLength; ++current )
		{
			Vector2 start = nodes[current];
			Vector2 end = nodes[current + 1];
			
			total += Vector2.Distance( start, end );
		}
		
		length = total;
	}

	#region Public interface
	
	[XmlAttribute( "id" )]
	public string Id { get { return id; } set { id = value; } }
	
	[XmlElement( "node" )]
	public SerializableVector2[] Nodes { get { return nodes; } set { nodes = value; } }
	
	/// <summary>
	/// Copies the nodes into a new array, inserting the new node right after index zNodeIndex
	/// (index 0 on [A,B] gives [A,New,B]), then recomputes the length. An index that matches no
	/// node just rebuilds the same sequence.
	/// </summary>
	public void AddNodeAfter( int zNodeIndex, SerializableVector2 zNewNodePosition )
	{
		List<SerializableVector2> newNodes = new List<SerializableVector2>();
		
		for ( int index = 0; index < nodes.Length; ++index )
		{
			newNodes.Add( nodes[index] );
			
			if ( index == zNodeIndex )
				newNodes.Add( zNewNodePosition );
		}
		
		nodes = newNodes.ToArray();
		CalculateLength();
	}
	
	/// <summary>
	/// Copies every node except the one at zNodeIndex and then recomputes the length. An index that
	/// matches no node leaves the same sequence in a new array.
	/// </summary>
	public void DeleteNode( int zNodeIndex )
	{
		if ( nodes.Length == 0 )
		{
			Debug.LogError( "Attempt to delete a node from a path with no nodes" );
			return;
		}
		
		List<SerializableVector2> newNodes = new List<SerializableVector2>();
		
		for ( int index = 0; index < nodes.Length; ++index )
		{
			if ( index != zNodeIndex )
				newNodes.Add( nodes[index] );
		}
		
		nodes = newNodes.ToArray();
		CalculateLength();
	}
	
	public void MoveNode( int zNodeIndex, SerializableVector2 zNewPosition )
	{
		// Writes into the existing array in place, so an index outside it throws
		// IndexOutOfRangeException.
		nodes[zNodeIndex] = zNewPosition;
	}
	
	public void SetId( string zId ) { id = zId; }
	
	#endregion
	
	#region Private members
	
	private string id;
	private SerializableVector2[] nodes;
	/// <summary>
	/// Null until a constructor, an add or delete edit, or the first Length read fills it.
	/// </summary>
	private float? length;

	#endregion
}
