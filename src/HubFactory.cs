/*
 * Builds a hub controller from level data. It names the Hub model from the type's definition,
 * clones the prefab keyed by hub type and attaches the model.
 */
using UnityEngine;
using System;

public static class HubFactory
{
	public static HubController Build( LevelHub zHub ) 
	{

		eHubType type = zHub.HubType;
		DefinitionData defData = SingletonMonoBehaviour<DataLibrary>.Instance.GetDefinitionData();
		HubDefinitionData hubDef = defData.GetHubData( type );
		Hub hub = new Hub( type, hubDef.Name, zHub.Index );

		String assetName = AssetLibraryHelper.BuildHubKey( type );
		
		GameObject prefab = SingletonMonoBehaviour<AssetLibrary>.Instance.GetWorldEntityPrefab( assetName );
		// Each call makes a new clone; the caller must reparent and register it.
		var controller = prefab.InstantiateClone<HubController>();	
		controller.Hub = hub;
		return controller;
	}
}
