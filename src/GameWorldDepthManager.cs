using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sorts the world's depth objects by height: the lower an object stands in the world, the
/// higher its depth, so it is drawn in front of everything above it. Every active object gets
/// its own depth, FIRST_DEPTH for the one furthest up and DEPTH_STEP more for each one below,
/// which leaves room for each object's own layered widgets.
/// </summary>
public class GameWorldDepthManager : MonoBehaviour
{
	private const int FIRST_DEPTH = 10;
	private const int DEPTH_STEP = 10;
	
	/// <summary>
	/// Kept in draw order, from the top of the world down; the sort each tick starts from the
	/// last order, so objects that have not passed each other stay where they were.
	/// </summary>
	private static List<DynamicEntityDepthObject> depthObjects = new List<DynamicEntityDepthObject>();
	
	/// <summary>
	/// For an entity placed this frame: its depth objects take their place among the others at
	/// once, rather than showing a stale depth until the next tick.
	/// </summary>
	public static void EstimateDepth(GameObject zObject) {
		foreach( DynamicEntityDepthObject depthObject in zObject.GetComponentsInChildren<DynamicEntityDepthObject>( true ) ) {
			Register( depthObject );
		}
		
		SortAndApplyDepths();
	}
	
	/// <summary>
	/// Runs on the animation timer's tick, before the entities apply their depths.
	/// </summary>
	public static void HandlePreVariableUpdate(float zDeltaTime) {
		SortAndApplyDepths();
	}
	
	public static void Register(DynamicEntityDepthObject zDepthObject) {
		if( !depthObjects.Contains( zDepthObject ) ) {
			depthObjects.Add( zDepthObject );
		}
	}
	
	public static void Unregister(DynamicEntityDepthObject zDepthObject) {
		depthObjects.Remove( zDepthObject );
	}
	
	/// <summary>
	/// The level's entities and backdrop go with it.
	/// </summary>
	public void Clear() {
		depthObjects.Clear();
	}
	
	/// <summary>
	/// Called once the level's backdrop is shown: its depth objects are sorted in before the
	/// level's entities are placed among them.
	/// </summary>
	public void PostLoad() {
		foreach( DynamicEntityDepthObject depthObject in gameObject.GetComponentsInChildren<DynamicEntityDepthObject>( true ) ) {
			Register( depthObject );
		}
		
		SortAndApplyDepths();
	}
	
	private static void SortAndApplyDepths() {
		// Destroyed objects compare equal to null.
		depthObjects.RemoveAll( p => p == null );
		
		// Insertion sort: stable, and quick on a list that was in order last tick.
		for( int i = 1; i < depthObjects.Count; ++i ) {
			DynamicEntityDepthObject current = depthObjects[i];
			float currentHeight = current.transform.position.y;
			
			int j = i - 1;
			while( j >= 0 && depthObjects[j].transform.position.y < currentHeight ) {
				depthObjects[j + 1] = depthObjects[j];
				--j;
			}
			depthObjects[j + 1] = current;
		}
		
		// Inactive (pooled or hidden) objects keep their last depth and take no place in the order.
		int depth = FIRST_DEPTH;
		foreach( DynamicEntityDepthObject depthObject in depthObjects ) {
			if( depthObject.gameObject.activeInHierarchy ) {
				depthObject.ChangeDepth( depth );
				depth += DEPTH_STEP;
			}
		}
	}
}
