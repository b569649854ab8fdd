using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Offers the user portal's one upgrade (ISE), with the type and cost from balance data and the
/// label from definition data. It is opened only for a portal that is not yet upgraded.
/// </summary>
public class UserPortalUpgradeMenu : GameContextMenu
{
	protected override List<GameContextMenuButtonData> GetData(GameContextMenuEvent zEvent)
	{
		UserPortalBalanceData balance = SingletonMonoBehaviour<DataLibrary>.Instance.GetBalanceData().GetUserPortal();
		UserPortalDefinitionData definition = SingletonMonoBehaviour<DataLibrary>.Instance.GetDefinitionData().UserPortal;
		
		GameContextMenuButtonData data = new GameContextMenuButtonData();
		data.name = definition.UpgradeLabel;
		data.userPortalUpgradeType = balance.UpgradeType;
		data.cost = balance.UpgradeCost;
		data.canAfford = (ScoreInfo.Currency >= data.cost);
		// Asked as GameInputProcessor asks when the upgrade is bought.
		data.allowed = InteractionPermissionInfo.IsBaseInteractionAllowed(eInteractionType.UPGRADE_PORTAL, new Dictionary<string, object>());
		
		// Null tells the base Activate there is nothing to show.
		if (!data.allowed)
		{
			return null;
		}
		
		List<GameContextMenuButtonData> list = new List<GameContextMenuButtonData>();
		list.Add(data);
		
		return list;
	}
	
	/// <summary>
	/// If no visible button matches, the result is just the menu's own position. If several match,
	/// the last one wins.
	/// </summary>
	public Vector2 GetUserPortalUpgradeButtonPos(eUserPortalUpgradeType zUpgradeType)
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
				if (button.Data != null && button.Data.userPortalUpgradeType == zUpgradeType)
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
		UpgradeUserPortal(zData);
	}
	
	private void UpgradeUserPortal(GameContextMenuButtonData data)
	{
		GameContextMenuUserPortalUpgradePlan plan = new GameContextMenuUserPortalUpgradePlan();
		// entityUid is the portal from the last Activate.
		plan.userPortalEntityId = entityUid;
		plan.type = data.userPortalUpgradeType;
		plan.cost = data.cost;
		
		onUserPortalUpgrade.Trigger(plan);
	}
}
