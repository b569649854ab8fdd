using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Shows the sockets, hubs and portals of the level being edited. Each object gets one child
/// visualisation, reused from refresh to refresh by its position in the list; its visual is the
/// prefab for the object's type.
/// </summary>
public class LevelEditorObjectVisualisationManager : MonoBehaviour
{
	#region variables

	// visual prefabs, indexed by eTowerSocketType, eHubType and ePortalType
	[SerializeField] private GameObject[] socketPrefabs;
	[SerializeField] private GameObject[] hubPrefabs;
	[SerializeField] private GameObject[] portalPrefabs;

	private List<LevelEditorObjectVisualisation> socketVisualisations = new List<LevelEditorObjectVisualisation>();
	private List<LevelEditorObjectVisualisation> hubVisualisations = new List<LevelEditorObjectVisualisation>();
	private List<LevelEditorObjectVisualisation> portalVisualisations = new List<LevelEditorObjectVisualisation>();

	#endregion


	// FUNCTIONS
	#region functions

	public void RefreshSockets( LevelTowerSocket[] zSockets )
	{
		MatchCount<LevelEditorObjectVisualisation>( socketVisualisations, zSockets.Length, "socket" );

		for( int i = 0; i < zSockets.Length; ++i )
		{
			socketVisualisations[i].SetData( socketPrefabs[(int)zSockets[i].Type], zSockets[i] );
		}
	}

	public void RefreshHubs( LevelHub[] zHubs )
	{
		MatchCount<LevelEditorHubVisualisation>( hubVisualisations, zHubs.Length, "hub" );

		for( int i = 0; i < zHubs.Length; ++i )
		{
			hubVisualisations[i].SetData( hubPrefabs[(int)zHubs[i].HubType], zHubs[i] );
		}
	}

	/// <summary>
	/// Only the portals the level has are shown, in ePortalType order. A flipped portal is mirrored
	/// in x, as the game's portals are.
	/// </summary>
	public void RefreshPortals( LevelPortalCollection zPortals )
	{
		List<LevelPortal> portals = new List<LevelPortal>();
		foreach( ePortalType type in Enum.GetValues( typeof(ePortalType) ) )
		{
			LevelPortal portal = zPortals.GetPortal( type );
			if( portal != null ) portals.Add( portal );
		}

		MatchCount<LevelEditorObjectVisualisation>( portalVisualisations, portals.Count, "portal" );

		for( int i = 0; i < portals.Count; ++i )
		{
			LevelEditorObjectVisualisation visualisation = portalVisualisations[i];
			visualisation.SetData( portalPrefabs[(int)portals[i].PortalType], portals[i] );

			Vector3 scale = visualisation.transform.localScale;
			scale.x = portals[i].FlipX ? -Mathf.Abs( scale.x ) : Mathf.Abs( scale.x );
			visualisation.transform.localScale = scale;
		}
	}

	public void Clear()
	{
		MatchCount<LevelEditorObjectVisualisation>( socketVisualisations, 0, "socket" );
		MatchCount<LevelEditorHubVisualisation>( hubVisualisations, 0, "hub" );
		MatchCount<LevelEditorObjectVisualisation>( portalVisualisations, 0, "portal" );
	}

	/// <summary>
	/// Adds or destroys child visualisations until there are zCount. Ones already destroyed from
	/// outside (LevelEditor.UberReset destroys every child) are dropped first. DestroyImmediate,
	/// as the editor runs outside play mode.
	/// </summary>
	private void MatchCount<T>( List<LevelEditorObjectVisualisation> zVisualisations, int zCount, string zName ) where T : LevelEditorObjectVisualisation
	{
		zVisualisations.RemoveAll( (p) => p == null );

		while( zVisualisations.Count < zCount )
		{
			zVisualisations.Add( gameObject.CreateChild( zName + " " + zVisualisations.Count ).AddComponent<T>() );
		}

		while( zVisualisations.Count > zCount )
		{
			int last = zVisualisations.Count - 1;
			DestroyImmediate( zVisualisations[last].gameObject );
			zVisualisations.RemoveAt( last );
		}
	}

	#endregion
}
