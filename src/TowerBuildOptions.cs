/*
 * One tower build option: type, label, cost and state flags. setAllowed asks the permission
 * provider whether BUILD_TOWER is allowed for this tower type. CreateData copies the option into
 * button data, leaving out currentCurrency.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TowerBuildOptions
{
	public eTowerType type;
	public string name;
	public float currentCurrency;
	public bool allowed;
	public bool correctTowerSocket;
	
	public eGameContextMenuButtonPosition position;
	
	public int cost;
	public bool canAfford;

	/// <summary>
	/// Overwrites allowed with the provider's answer; type is read into the metadata, so it must be
	/// set before this is called.
	/// </summary>
	public void setAllowed(IInteractionPermissionInformationProvider InteractionPermissionInfo)
	{	
		Dictionary<string, object> basicMetadata = new Dictionary<string, object>();
		basicMetadata["towerType"] = type;
		allowed = InteractionPermissionInfo.IsBaseInteractionAllowed(eInteractionType.BUILD_TOWER, basicMetadata);
	}
	
	/// <summary>
	/// Unlike the hub option, this also copies the button position and the correctTowerSocket flag.
	/// </summary>
	public GameContextMenuButtonData CreateData()
	{
		GameContextMenuButtonData data = new GameContextMenuButtonData();
		data.name = name;
		data.towerType = type;
		data.cost = cost;
		data.canAfford = canAfford;
		data.correctTowerSocket = correctTowerSocket;
		data.allowed = allowed;
		data.position = position;
		
		return data;
	}
}
