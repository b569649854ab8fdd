/*
 * Builds the tower build context menu for a socket. GetTowers makes one option per tower type
 * except NONE, with its name, menu position, cost from balance data, affordability against current
 * currency, permission and socket fit. GetData turns those options into button data. Action raises
 * onTowerBuild with a build plan. GetTowerButtonPos finds a tower's button among the active
 * submenus.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TowerBuildContextMenu : GameContextMenu
{
	public ITowerSocketInformationProvider SocketInfo { get; set; }
	
	protected override List<GameContextMenuButtonData> GetData (GameContextMenuEvent zEvent)
	{
		List<GameContextMenuButtonData> list = new List<GameContextMenuButtonData>();
		
		int fittingCount = 0;
		int disallowedFittingCount = 0;
		
		// SocketInfo must be assigned before the menu asks for data, since it is dereferenced
		// here.
		List<TowerBuildOptions> towerOptions = GetTowers(SocketInfo.GetSocketType(zEvent.entityUid));
		foreach(TowerBuildOptions option in towerOptions)
		{
			// Options that do not fit the socket are still added below, so the submenu can hide
			// their buttons.
			if(option.correctTowerSocket)
			{
				fittingCount++;
				
				if(!option.allowed)
				{
					disallowedFittingCount++;
				}
			}
			
			list.Add(option.CreateData());
		}
		
		// This also clears the list when nothing fits, since 0 <= 0. For example, 2 fitting
		// options with 2 disallowed also clears it.
		if(fittingCount <= disallowedFittingCount) // If all are locked/disallowed do not show this menu
		{
			list.Clear();
		}
		
		return list;
	}
	
	protected override void Action (GameContextMenuButtonData zData)
	{
		BuildTower(zData);
	}
	
	private void BuildTower(GameContextMenuButtonData data)
	{
		GameContextMenuTowerBuildPlan wPlan = new GameContextMenuTowerBuildPlan();
		// The socket uid comes from the menu itself, not from the pressed button's data.
		wPlan.socketEntityUid = entityUid;
		wPlan.towerType = data.towerType;
		wPlan.cost = data.cost;
		
		onTowerBuild.Trigger(wPlan);
	}
	
	public Vector2 GetTowerButtonPos(eTowerType zType)
	{
		Vector2 buttonOffset = Vector2.zero;
		foreach(var subMenu in submenus)
		{
			if(!subMenu.gameObject.activeSelf)
			{
				continue;
			}
			
			foreach(var button in subMenu.Buttons)
			{
				// If several active buttons match, the last one found wins. If none match, the
				// offset stays zero and the menu's own position is returned.
				if(button.Data != null && button.Data.towerType == zType)
				{
					buttonOffset = button.transform.localPosition;
				}
			}
		}
		
		// Only x and y of the menu's local position are used.
		Vector2 worldPosition = new Vector2(transform.localPosition.x, transform.localPosition.y) + buttonOffset;
		
		return worldPosition;
	}
		
	private List<TowerBuildOptions> GetTowers(eTowerSocketType zSocketType)
	{
		List<TowerBuildOptions> list = new List<TowerBuildOptions>();;
	
		DefinitionData wDefinitions = SingletonMonoBehaviour<DataLibrary>.Instance.GetDefinitionData();
		// NONE is a placeholder value, not a buildable tower, so it is skipped.
		foreach(eTowerType value in Enum.GetValues(typeof(eTowerType)))
		{
			if(value == eTowerType.NONE)
			{
				continue;
			}
			
			TowerBuildOptions option = new TowerBuildOptions();
			
			TowerDefinitionData wTower = wDefinitions.GetTower(value);
			string wName = wTower.MenuName;
			eTowerSocketType wType = wTower.SocketType;
			
			option.type = value;
			option.name = wName;
			option.setAllowed(InteractionPermissionInfo);
			option.currentCurrency = ScoreInfo.Currency;
			option.correctTowerSocket = CorrectSocketType(wType, zSocketType);
			option.position = wTower.MenuPosition;
			option.cost = SingletonMonoBehaviour<DataLibrary>.Instance.GetBalanceData().GetTower(value).TowerCost;
			// A cost equal to the current currency counts as affordable.
			option.canAfford = ScoreInfo.Currency >= option.cost;
			
			list.Add(option);
		}
		
		return list;
	}
	
	/// <summary>
	/// The check is symmetric: HYBRID on either side fits any type, so a tower needing any socket
	/// type is accepted on a HYBRID socket.
	/// </summary>
	private bool CorrectSocketType(eTowerSocketType towerSocketA, eTowerSocketType towerSocketB)
	{
		if(towerSocketA == towerSocketB)
		{
			return true;
		}
		
		if(towerSocketB == eTowerSocketType.HYBRID)
		{
			return true;
		}

		if(towerSocketA == eTowerSocketType.HYBRID)
		{
			return true;
		}
		
		return false;
	}
}
