/*
 * Adds editing operations on top of LevelData. Paths, sockets and hubs are stored as arrays, so
 * each add or delete copies them into a larger array or a list, assigns the result back, and
 * renumbers sockets and hubs to their array positions. Type cycling steps through each enum in
 * declaration order and wraps at the end.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

[Serializable]
[XmlRoot("level")]
public class EditableLevelData : LevelData
{
	/// <summary>
	/// XmlSerializer needs a public parameterless constructor to create this type when
	/// deserializing.
	/// </summary>
	public EditableLevelData()
	{}

	//--------------------------------------------------
	// PATHS
	//--------------------------------------------------

	public void AddPath()
	{
		LevelPath[] newPaths = new LevelPath[paths.Length+1];
		paths.CopyTo(newPaths,0);
		
		// The new path goes in the last slot, and its name uses the old length; with two paths it
		// lands at index 2, named "unnamed 2".
		newPaths[paths.Length] = LevelEditorHelper.BuildNewPath( "unnamed "+paths.Length );

		paths = newPaths;
	}

	public void DeletePath( string zPathId )
	{
		if( paths.Length == 0 )
		{
			Debug.LogError( "Attempt to delete a path from a level with no paths" );
			return;
		}
		
		List<LevelPath> newPaths = new List<LevelPath>();
		foreach( LevelPath path in paths )
		{
			// Every path with a matching Id is dropped, so duplicate ids all go; an unknown id
			// leaves the array unchanged.
			if( path.Id != zPathId ) 
			{
				newPaths.Add( path );
			}
		}
		
		paths = newPaths.ToArray();
		RefreshPathIds( paths );
	}

	//--------------------------------------------------
	// SOCKETS
	//--------------------------------------------------

	public void AddNewSocket()
	{
		List<LevelTowerSocket> newSockets = new List<LevelTowerSocket>( sockets );
		LevelTowerSocket socket = new LevelTowerSocket( -100, 0, eTowerSocketType.INNER_NETWORK, 0 );
		newSockets.Add( socket );
		
		sockets = newSockets.ToArray();
		RefreshSocketIds( sockets ); 
	}
	
	public void DeleteSocket( LevelTowerSocket zSocket )
	{
		List<LevelTowerSocket> newSockets = new List<LevelTowerSocket>( sockets );
		// List.Remove drops only the first element equal to zSocket; a socket that is not in the
		// list changes nothing.
		newSockets.Remove( zSocket );
		
		sockets = newSockets.ToArray();
		RefreshSocketIds( sockets ); 
	}
	
	public void CycleSocketType( LevelTowerSocket zSocket )
	{
		int nTypes = Enum.GetValues( typeof(eTowerSocketType) ).Length;
		
		//Increment, loop and convert
		int nextIndex = ((int)zSocket.Type+1)%nTypes;
		
		// The cast assumes the enum values run contiguously from 0, so the modulo wraps the last
		// type back to the first.
		eTowerSocketType nextType = (eTowerSocketType)nextIndex;
		
		//We don't want to see the 0th (unset) type
		if( nextType == eTowerSocketType.NONE ) nextType = eTowerSocketType.INNER_NETWORK;
		
		zSocket.SetType( nextType );
	}
	
	private static void RefreshSocketIds( LevelTowerSocket[] zSockets )
	{
		for(int i=0;i<zSockets.Length;++i)
		{
			zSockets[i].SetId(i);
		}
	}

	//--------------------------------------------------
	// PATHS
	//--------------------------------------------------

	private static void RefreshPathIds(LevelPath[] zPaths)
	{
	}

	//--------------------------------------------------
	// HUBS
	//--------------------------------------------------

	public void AddNewHub()
	{
		List<LevelHub> newHubs = new List<LevelHub>( Hubs );
		LevelHub newHub = new LevelHub( 100, 0, eHubType.OFFICE );
		newHubs.Add( newHub );

		Hubs = newHubs.ToArray();
		RefreshHubIds( Hubs );
	}

	public void DeleteHub( LevelHub zHub )
	{
		List<LevelHub> newHubs = new List<LevelHub>( Hubs );
		newHubs.Remove( zHub );
		
		Hubs = newHubs.ToArray();
		RefreshHubIds( Hubs );
	}

	public void RefreshHubIds( LevelHub[] hubs )
	{
		for(int i=0; i<hubs.Length; ++i)
		{
			hubs[i].SetIndex(i);
		}
	}

	public void CycleHubType( LevelHub zHub )
	{
		int nTypes = Enum.GetValues( typeof(eHubType) ).Length;
		// Unlike the socket cycle, no type is skipped here, so the wrap can land on the first enum
		// value.
		int nextIndex = ((int)zHub.HubType+1)%nTypes;
		eHubType nextType = (eHubType)nextIndex;

		zHub.SetType( nextType );
	}
}
