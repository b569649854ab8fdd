using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Editor controller. It loads all levels, edits a clone of one, and saves it back as XML under
/// Resources. currentState drives the UI.
/// </summary>
[RequireComponent(typeof(LevelEditorObjectVisualisationManager))]
public class LevelEditor : MonoBehaviour
{
	#region variables

	// the current state of the level editor. Dictates what we show in the UI
	private eLevelEditorState currentState;

	// resources list of all the level data
	public TextAsset levelDataAssetList;

	// store edited level properties here
	private EditableLevelData levelBeingEdited;

	// the loaded level that the level being edited was cloned from
	private LevelData levelBeingEditedSource;

	// store loaded levels here
	private List<LevelData> loadedLevelData = new List<LevelData>();

	#endregion


	// PROPERITES
	#region properties

	public eLevelEditorState CurrentState
	{
		get{ return currentState; }
	}

	public EditableLevelData LevelBeingEdited
	{
		get{ return levelBeingEdited; }
	}

	private LevelEditorObjectVisualisationManager ObjectVisualisationManager
	{
		get{ return GetComponent<LevelEditorObjectVisualisationManager>(); }
	}

	#endregion


	// FUNCTIONS
	#region functions

	// load levels using level loader
	public void LoadLevels()
	{
		// null check
		if( levelDataAssetList == null ) return;

		// load levels
		bool success = PerformLevelDataLoad();
		// A missing asset list leaves the state unchanged. A failed load sets LEVELS_NOT_LOADED
		// inside PerformLevelDataLoad.
		if( success ) currentState = eLevelEditorState.CHOOSING_LEVEL;
	}

	// start editing a level
	public void StartEditingLevel( LevelData zLevelData )
	{
		// edit a copy of the level we've just selected
		levelBeingEditedSource = zLevelData;
		levelBeingEdited = LevelEditorHelper.CloneLevelAsEditable( zLevelData );
		// Edits go to a clone, so the loaded data stays the source for reverting.
		currentState = eLevelEditorState.EDITING_LEVEL;
	}

	// return all the loaded levels
	public List<LevelData> GetLoadedLevels()
	{
		// Returns the field itself, so caller changes affect what RevertLevel restores.
		return loadedLevelData;
	}

	// save the edited level
	public string SaveLevel()
	{
		LevelDataLoader levelDataLoader = new LevelDataLoader( levelDataAssetList );
		// The save location comes from the edited level's id, so changing the id saves under a new
		// key.
		string levelKey = DataLibraryHelper.BuildLevelDataKey( LevelBeingEdited.Id );
		// Returns the project-relative "Assets/Resources/...xml" path of the written file.
		string localPath = LevelEditorHelper.SaveLevel( levelBeingEdited, levelDataLoader.GetFullAssetPath( levelKey ) );

		return localPath;
	}

	// revert the current level we're editing to what it was when we started editing
	public void RevertLevel()
	{
		// Restores the copy from the last load or reload, not from disk at this moment.
		LevelData levelToRevertTo = loadedLevelData.Find( (p) => p.Id == levelBeingEditedSource.Id );
		StartEditingLevel( levelToRevertTo );
	}

	// reload all levels from resources
	public void ForceLevelDataReload()
	{
		// Refills the loaded list only. The level being edited and the state stay as they are
		// unless the load fails.
		PerformLevelDataLoad();
	}

	public void UberReset()
	{
		currentState = eLevelEditorState.LEVELS_NOT_LOADED;
		levelBeingEdited = null;
		loadedLevelData = new List<LevelData>();
		
		//Destroy the objects if they were created.
		while( transform.childCount > 0 )
		{
			// DestroyImmediate shrinks childCount on each pass. Destroy is deferred, so with it
			// this loop would never end.
			DestroyImmediate( transform.GetChild( 0 ).gameObject );
		}
	}

	//--------------------------------------------------
	// PATHS
	//--------------------------------------------------

	public void AddPath()
	{
		// These forwarders need an EDITING_LEVEL state, because levelBeingEdited is null before
		// StartEditingLevel or after UberReset.
		levelBeingEdited.AddPath();
	}

	public void DeletePath( string zPathId )
	{
		levelBeingEdited.DeletePath( zPathId );
	}

	public void MovePathNode( string zPathId, int zNodeIndex, Vector2 zNewPosition )
	{
		levelBeingEdited.GetPath( zPathId ).MoveNode( zNodeIndex, zNewPosition );
	}

	public void DeletePathNode( string zPathId, int zNodeIndex )
	{
		levelBeingEdited.GetPath( zPathId ).DeleteNode( zNodeIndex );
	}

	public void AddPathNodeAfter( string zPathId, int zNodeIndex, Vector2 zNewNodePosition )
	{
		levelBeingEdited.GetPath( zPathId ).AddNodeAfter( zNodeIndex, zNewNodePosition );
	}

	public void SetPathId( string zPathId, string zNewPathId )
	{
		// Renames only when no path already has the new id, which keeps path ids unique. Otherwise
		// the call is ignored.
		if( levelBeingEdited.GetPath( zNewPathId ) == null )
		{
			levelBeingEdited.GetPath( zPathId ).SetId( zNewPathId );
		}
	}

	//--------------------------------------------------
	// SOCKETS
	//--------------------------------------------------

	public void AddSocket()
	{		
		levelBeingEdited.AddNewSocket();
	}
	
	public void DeleteSocket( LevelTowerSocket zSocket )
	{		
		levelBeingEdited.DeleteSocket( zSocket );
	}
	
	public void CycleSocketType( LevelTowerSocket zSocket )
	{		
		levelBeingEdited.CycleSocketType( zSocket );
	}

	//--------------------------------------------------
	// HUBS
	//--------------------------------------------------

	public void AddHub()
	{		
		levelBeingEdited.AddNewHub();
	}

	public void DeleteHub( LevelHub zHub )
	{
		levelBeingEdited.DeleteHub( zHub );
	}

	public void CycleHubType( LevelHub zHub )
	{
		levelBeingEdited.CycleHubType( zHub );
	}

	//--------------------------------------------------
	// PORTALS
	//--------------------------------------------------

	public void AddPortal( ePortalType zType )
	{
		levelBeingEdited.Portals.AddPortal( zType );
	}
	
	public void DeletePortal( ePortalType zType )
	{
		levelBeingEdited.Portals.DeletePortal( zType );
	}

	public void FlipPortal( ePortalType zType )
	{
		levelBeingEdited.Portals.FlipPortal( zType );
	}

	//--------------------------------------------------
	// GENERAL
	//--------------------------------------------------

	public void RefreshObjectVisualisations()
	{
		// Outside editing, all visualisations are cleared.
		if( currentState == eLevelEditorState.EDITING_LEVEL )
		{
			ObjectVisualisationManager.RefreshSockets( levelBeingEdited.Sockets );
			ObjectVisualisationManager.RefreshHubs( levelBeingEdited.Hubs );
			ObjectVisualisationManager.RefreshPortals( levelBeingEdited.Portals );
		}
		else
		{
			ObjectVisualisationManager.Clear();
		}
	}

	// load level data
	private bool PerformLevelDataLoad()
	{
		if( loadedLevelData.Count > 0 )
		{
			// Cleared first so repeated loads do not duplicate levels. If the load then throws,
			// the list stays empty.
			loadedLevelData.Clear();
		}
		
		bool success = true;
		try
		{
			LevelDataLoader levelDataLoader = new LevelDataLoader( levelDataAssetList );
			loadedLevelData.AddRange( levelDataLoader.GetAllAssets() );
		}
		catch( Exception e )
		{
			Debug.LogError( e.Message );
			success = false;
			currentState = eLevelEditorState.LEVELS_NOT_LOADED;
		}
		
		return success;
	}

	#endregion
}
