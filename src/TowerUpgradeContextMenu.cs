using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Offers the upgrades that balance data lists for the selected tower's type, less the ones it
/// already has. Disallowed upgrades are shown locked; the menu shows nothing when none is allowed.
/// </summary>
public class TowerUpgradeContextMenu : GameContextMenu
{
	public ITowerInformationProvider TowerInfo { get; set; }
	
	protected override List<GameContextMenuButtonData> GetData(GameContextMenuEvent zEvent)
	{
		List<GameContextMenuButtonData> data = new List<GameContextMenuButtonData>();
		List<ContextMenuTowerUpgrade> upgrades = GetPossibleUpgrades();
		
		bool anyAllowed = false;
		foreach (ContextMenuTowerUpgrade up in upgrades)
		{
			if (up.allowed)
			{
				anyAllowed = true;
			}
			
			data.Add(up.CreateData());
		}
		
		// Null tells the base Activate there is nothing to show.
		if (!anyAllowed)
		{
			return null;
		}
		
		return data;
	}
	
	/// <summary>
	/// If no visible button matches, the result is just the menu's own position. If several match,
	/// the last one wins.
	/// </summary>
	public Vector2 GetTowerUpgradeButtonPos(eTowerUpgradeType zUpgradeType)
	{
		Vector2 pos = Vector2.zero;
		
		foreach (GameContextSubMenu subMenu in submenus)
		{
			if (!subMenu.gameObject.activeSelf)
			{
				continue;
			}
			
			foreach (GameContextMenuButton button in subMenu.Buttons)
			{
				if (button.Data != null && button.Data.towerUpgradeType == zUpgradeType)
				{
					pos = button.transform.localPosition;
				}
			}
		}
		
		Vector2 menuPosition = new Vector2(transform.localPosition.x, transform.localPosition.y);
		Vector2 fullPos = menuPosition + pos;
		
		return fullPos;
	}
	
	protected override void Action(GameContextMenuButtonData zData)
	{
		UpgradeTower(zData);
	}
	
	private void UpgradeTower(GameContextMenuButtonData data)
	{
		GameContextMenuTowerUpgradePlan plan = new GameContextMenuTowerUpgradePlan();
		// entityUid is the tower from the last Activate.
		plan.towerEntityId = entityUid;
		plan.type = data.towerUpgradeType;
		plan.cost = data.cost;
		
		onTowerUpgrade.Trigger(plan);
	}
	
	private List<ContextMenuTowerUpgrade> GetPossibleUpgrades()
	{
		eTowerType towerType = TowerInfo.GetTowerTypeByEntityUid(entityUid);
		List<eTowerUpgradeType> owned = TowerInfo.GetTowerUpgrades(entityUid);
		
		List<ContextMenuTowerUpgrade> upgrades = new List<ContextMenuTowerUpgrade>();
		
		DefinitionData definition = SingletonMonoBehaviour<DataLibrary>.Instance.GetDefinitionData();
		TowerBalanceData balance = SingletonMonoBehaviour<DataLibrary>.Instance.GetBalanceData().GetTower(towerType);
		
		// A tower type without an upgrade list has nothing to offer.
		if (balance.UpgradeType == null)
		{
			return upgrades;
		}
		
		foreach (UpgradeTypeBalanceData upgradeBalance in balance.UpgradeType)
		{
			if (owned.Contains(upgradeBalance.UpType))
			{
				continue;
			}
			
			ContextMenuTowerUpgrade up = new ContextMenuTowerUpgrade();
			up.type = upgradeBalance.UpType;
			up.name = definition.GetTowerUpgradeData(upgradeBalance.UpType).Label;
			up.cost = upgradeBalance.Cost;
			up.canAfford = (ScoreInfo.Currency >= up.cost);
			up.setAllowed(InteractionPermissionInfo);
			
			upgrades.Add(up);
		}
		
		return upgrades;
	}
}
