using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One hub upgrade option, later turned into button data.
/// </summary>
[Serializable]
public class ContextMenuHubUpgrade
{
	public eHubUpgradeType type;
	public string name;
	public int cost;
	public bool canAfford;
	public bool allowed;
	
	/// <summary>
	/// Asks the permission provider whether UPGRADE_HUB is allowed for this upgrade type and
	/// overwrites allowed with the answer.
	/// </summary>
	public void setAllowed(IInteractionPermissionInformationProvider zInteractionPermissionInfo)
	{	
		Dictionary<string, object> basicMetadata = new Dictionary<string, object>();
		basicMetadata["upgradeType"] = type;
		allowed = zInteractionPermissionInfo.IsBaseInteractionAllowed(eInteractionType.UPGRADE_HUB, basicMetadata);
	}
	
	/// <summary>
	/// Only name, type, cost and the two flags are copied; spriteName stays null, so the button
	/// keeps its existing sprite.
	/// </summary>
	public GameContextMenuButtonData CreateData()
	{
		GameContextMenuButtonData data = new GameContextMenuButtonData();
		data.name = name;
		data.hubUpgradeType = type;
		data.cost = cost;
		data.canAfford = canAfford;
		data.allowed = allowed;
		
		return data;
	}
}

/// <summary>
/// Hub upgrade menu. Its options come from the hub's definition and balance data; pressing one
/// triggers onHubUpgrade with a GameContextMenuHubUpgradePlan.
/// </summary>
public class HubUpgradeContextMenu : GameContextMenu
{
	
	public IHubInformationProvider HubInfo { get; set; }
	
	protected override List<GameContextMenuButtonData> GetData(GameContextMenuEvent zEvent)
	{
		List<GameContextMenuButtonData> data = new List<GameContextMenuButtonData>();		
		List<ContextMenuHubUpgrade> upgrades = GetPossibleUpgrades();
		
		// No possible upgrade returns null, so the base Activate shows nothing. If options exist
		// but none is allowed, an empty list is returned, which only matches a submenu with zero
		// buttons.
		if (upgrades.Count <= 0)
		{
			return null;
		}
		
		foreach (ContextMenuHubUpgrade up in upgrades)
		{
			if (up.allowed == true)
			{
				UnityDebugLog.Log("Show hub upgrade menu: " + up.type, null);
				data.Add(up.CreateData());
			}
		}
		
		return data;
	}
	
	/// <summary>
	/// The last matching button in an active submenu wins. With no match, the menu's own position
	/// is returned: a menu at (100, 50) with the button at (0, -40) gives (100, 10).
	/// </summary>
	public Vector2 GetHubUpgradeButtonPos (eHubUpgradeType zUpgradeType)
	{
		Vector2 pos = Vector2.zero;
		
		foreach (GameContextSubMenu subMenu in submenus)
		{
			// Inactive submenus are skipped so that buttons holding data from an earlier
			// activation are not matched.
			if (!subMenu.gameObject.activeSelf)
			{
				continue;
			}

			foreach (GameContextMenuButton button in subMenu.Buttons)
			{
				if (button.Data != null && button.Data.hubUpgradeType == zUpgradeType)
				{				
					pos = button.transform.localPosition;
				}
			}
		}

		Vector2 menuPos = new Vector2 (transform.localPosition.x, transform.localPosition.y);
		
		return menuPos + pos;
	}
	
	protected override void Action(GameContextMenuButtonData zData)
	{
		UpgradeHub(zData);
	}

	private void UpgradeHub(GameContextMenuButtonData data)
	{
		GameContextMenuHubUpgradePlan plan = new GameContextMenuHubUpgradePlan();
		// entityUid is the hub from the last Activate.
		plan.hubEntityId = entityUid;
		plan.type = data.hubUpgradeType;
		plan.cost = data.cost;

		onHubUpgrade.Trigger(plan);
	}
	
	/// <summary>
	/// Builds at most one option: the upgrade named in the hub type's definition, priced from the
	/// balance data.
	/// </summary>
	private List<ContextMenuHubUpgrade> GetPossibleUpgrades()
	{
		eHubUpgradeType currentUpgradeState = HubInfo.GetHubUpgradeStateByEntityUid(entityUid);
		eHubType type = HubInfo.GetHubTypeByEntityUid(entityUid);
		
		List<ContextMenuHubUpgrade> upgrades = new List<ContextMenuHubUpgrade>();
		
		DefinitionData definition = DataLibrary.Instance.GetDefinitionData();
		BalanceData balance = DataLibrary.Instance.GetBalanceData();

		HubDefinitionData hubDef = definition.GetHubData(type);
		eHubUpgradeType upgradeToShow = hubDef.Upgrade;
		
		// A hub already at its defined upgrade gets an empty list, which GetData turns into null,
		// so no menu opens.
		if (currentUpgradeState == upgradeToShow)
		{
			return upgrades;
		}
		
		ContextMenuHubUpgrade up = new ContextMenuHubUpgrade();
		HubUpgradeBalanceData hubUpgradeBalanceData = balance.GetHubUpgrade(upgradeToShow);
		
		up.name = hubDef.Label;
		up.type = upgradeToShow;
		// The explicit int cast truncates toward zero, e.g. 149.7 would become 149.
		up.cost = (int)(hubUpgradeBalanceData.Cost);
		// The comparison is inclusive: with 150 currency and a cost of 150 the option is
		// affordable. This reads ScoreInfo, so it must be set before the menu opens.
		up.canAfford = (ScoreInfo.Currency >= up.cost);
		up.setAllowed(InteractionPermissionInfo);

		upgrades.Add(up);
		
		return upgrades;
	}

}
