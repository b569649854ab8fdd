/*
 * Owns every GameContextMenu under this object. On Awake it collects them, subscribes to their
 * plan events, initialises them and closes them. ActivateContextMenu closes any open menu, records
 * the event, then picks a menu by the event's context, gives it the providers it needs and places
 * it at the entity's screen position. Plans coming back from the menus are rebuilt as game events
 * and triggered again for outside listeners. latestEvent holds the open menu's event so that
 * RefreshPosition and currency changes can move or rebuild it. The providers are set from outside,
 * and each must be set before a menu that reads it is opened.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameContextMenuManager : MonoBehaviour
{
	[SerializeField]
	private GameObject worldObject;
	
	/// <summary>
	/// Found in the children on Awake; EventPos clamps positions with it, and it is handed to the
	/// policy menu.
	/// </summary>
	private SafeAreaWidget safeWidget;
	/// <summary>
	/// Null when no menu is open; CloseMenu and Clear reset it.
	/// </summary>
	private GameContextMenuEvent latestEvent;
	
	private SafeEvent<TowerPurchaseEvent> onTowerPurchase = new SafeEvent<TowerPurchaseEvent>();
	private SafeEvent<TowerUpgradeEvent> onTowerUpgrade = new SafeEvent<TowerUpgradeEvent>();
	private SafeEvent<HubUpgradeEvent> onHubUpgrade = new SafeEvent<HubUpgradeEvent>();
	private SafeEvent<UserPortalPolicyEvent> onUserPortalPolicyChange = new SafeEvent<UserPortalPolicyEvent>();
	private SafeEvent<UserPortalUpgradeEvent> onUserPortalUpgrade = new SafeEvent<UserPortalUpgradeEvent>();
	
	public IListenableEvent<TowerPurchaseEvent> OnTowerPurchase
	{
		get{ return onTowerPurchase; }
	}
	
	public IListenableEvent<TowerUpgradeEvent> OnTowerUpgrade
	{
		get{ return onTowerUpgrade; }
	}
	
	public IListenableEvent<HubUpgradeEvent> OnHubUpgrade
	{
		get{ return onHubUpgrade; }
	}
	
	public IListenableEvent<UserPortalPolicyEvent> OnUserPortalPolicyChange
	{
		get{ return onUserPortalPolicyChange; }
	}
	
	public IListenableEvent<UserPortalUpgradeEvent> OnUserPortalUpgrade
	{
		get{ return onUserPortalUpgrade; }
	}
	
	/// <summary>
	/// Providers are pushed in from outside and only read here, which is why the getters are
	/// private.
	/// </summary>
	public IWorldCoordinateSystem WorldCoordinateSystem { private get; set; }
	public ITowerInformationProvider TowerInfo { private get; set; }
	public ITowerSocketInformationProvider SocketInfo { get; set; }
	public IHubInformationProvider HubInfo { private get; set; }
	public IPortalInformationProvider PortalInfo { private get; set; }
	
	private IScoreInformationProvider scoreInfo;
	public IScoreInformationProvider ScoreInfo
	{
		get
		{
			return scoreInfo;
		}
		set
		{
			// Forwards the provider to every menu already collected. Menus are collected in Awake,
			// so a value set before Awake reaches none of them.
			scoreInfo = value;
			foreach (GameContextMenu menu in menus)
			{
				menu.ScoreInfo = value;
			}
		}
	}
	
	public IInteractionPermissionInformationProvider InteractionPermissionInfo { private get; set; }
	
	List<GameContextMenu> menus = new List<GameContextMenu>();

	/// <summary>
	/// Moves each active menu to follow its entity. The policy menu uses the portal position
	/// without the safe-area clamp; every other context goes through EventPos.
	/// </summary>
	public void RefreshPosition()
	{
		if (latestEvent == null)
		{
			return;
		}

		Vector2 p = latestEvent.context == GameContextMenuEvent.eGameMenuEventContext.USER_PORTAL_POLICY_CHANGE
			? PolicyMenuPos(latestEvent)
			: EventPos(latestEvent);
		
		foreach (GameContextMenu menu in menus)
		{
			if (menu.Activated)
			{
				menu.UpdatePos(p);
			}
		}
	}
	
	public void HandleCurrencyChangedEvent(CurrencyChangedEvent zEvent)
	{
		// We can't be certain when the score information provider will be set. But we want to ensure that we refresh the 
		// game context menu whenever the score changes
		if (ScoreInfo != null)
		{
			foreach (GameContextMenu menu in menus)
			{
				if (menu.Activated)
				{
					// CloseMenu nulls latestEvent, so it is kept here and restored.
					// RefreshPosition keeps working, and Refresh rebuilds the menu at its current
					// position with the new currency.
					GameContextMenuEvent openEvent = latestEvent;
					CloseMenu();
					latestEvent = openEvent;
					menu.Refresh();
				}
			}
		}
	}

	/// <summary>
	/// The order is subscribe, find the safe widget, initialise, then close, so every menu starts
	/// hidden with its listeners in place.
	/// </summary>
	void Awake()
	{
		// Passing true includes inactive children, so hidden menus are found too.
		GameContextMenu[] menusArray = GetComponentsInChildren<GameContextMenu>(true);
		menus.AddRange(menusArray);

		foreach (GameContextMenu menu in menus)
		{
			menu.OnTowerUpgrade.AddListener( TowerUpgradeHandler );
			menu.OnTowerBuild.AddListener( TowerBuildHandler );
			menu.OnISEChange.AddListener( UserPortalPolicyChangeHandler );
			menu.OnHubUpgrade.AddListener (HubUpgradeHandler);
			menu.OnUserPortalUpgrade.AddListener (UserPortalUpgradeHandler);
		}
		
		safeWidget = gameObject.GetComponentInChildren<SafeAreaWidget>(true);

		foreach (GameContextMenu menu in menus)
		{
			menu.Initialise();
		}

		CloseMenu();
	}
	
	public void CloseMenu()
	{
		latestEvent = null;
		foreach (GameContextMenu menu in menus)
		{
			menu.Deactivate();
		}
	}
	
	public void Clear()
	{
		latestEvent = null;
		foreach (GameContextMenu menu in menus)
		{
			menu.Clear();
		}
	}
	
	/// <summary>
	/// Contexts not listed below only close the menus and record the event.
	/// </summary>
	public void ActivateContextMenu(GameContextMenuEvent zEvent)
	{
		CloseMenu();
		latestEvent = zEvent;
		
		switch (zEvent.context) 
		{
			case GameContextMenuEvent.eGameMenuEventContext.SOCKET:
				ActivateTowerBuildMenu(zEvent);
				break;

			case GameContextMenuEvent.eGameMenuEventContext.HUB:
				ActivateHubMenu(zEvent);
				break;			
			
			case GameContextMenuEvent.eGameMenuEventContext.TOWER:
				ActivateTowerUpgradeMenu(zEvent);
				break;
			
			case GameContextMenuEvent.eGameMenuEventContext.USER_PORTAL_POLICY_CHANGE:
				ActivateUserPortalPolicyMenu(zEvent);
				break;
			
			case GameContextMenuEvent.eGameMenuEventContext.USER_PORTAL_UPGRADE:
				ActivateUserPortalUpgradeMenu(zEvent);
				break;
		}
	}

	public void HandlePreWaveDataShareEvent( PreWaveDataShareEvent zEvent )
	{
		// GetMenu returns null when no menu of this type exists, and the result is used without a
		// check.
		UserPortalContextMenu menu = GetMenu( eGameContextMenuType.ISE_FEATURES ) as UserPortalContextMenu;

		menu.HandlePreWaveDataShareEvent( zEvent );
	}
	
	/// <summary>
	/// Each Get*ButtonPos method finds its menu by type and asks it where the button for the given
	/// option sits; the hub menu returns its own position plus the button's.
	/// </summary>
	public Vector2 GetTowerBuildButtonPos(eTowerType zType)
	{
		GameContextMenu menu = GetMenu(eGameContextMenuType.TOWER_BUILD);
		TowerBuildContextMenu buildMenu = menu as TowerBuildContextMenu;
		
		return buildMenu.GetTowerButtonPos(zType);
	}
	
	public Vector2 GetTowerUpgradeButtonPos (eTowerUpgradeType zTowerUpgradeType)
	{
		GameContextMenu menu = GetMenu(eGameContextMenuType.TOWER_UPGRADE);
		TowerUpgradeContextMenu upgradeMenu = menu as TowerUpgradeContextMenu;
		
		return upgradeMenu.GetTowerUpgradeButtonPos(zTowerUpgradeType);
	}
	
	public Vector2 GetIsePolicyButtonPos(eIsePolicySubType zPolicyType)
	{
		GameContextMenu menu = GetMenu(eGameContextMenuType.ISE_FEATURES);
		UserPortalContextMenu portalMenu = menu as UserPortalContextMenu;
		
		return portalMenu.GetIsePolicyButtonPos(zPolicyType);
	}
	
	public Vector2 GetUserPortalUpgradeButtonPos (eUserPortalUpgradeType zUpgradeType)
	{
		GameContextMenu menu = GetMenu(eGameContextMenuType.USER_PORTAL_UPGRADE);
		UserPortalUpgradeMenu portalMenu = menu as UserPortalUpgradeMenu;

		return portalMenu.GetUserPortalUpgradeButtonPos(zUpgradeType);
	}
	
	public Vector2 GetHubUpgradeButtonPos (eHubUpgradeType zUpgradeType)
	{
		GameContextMenu menu = GetMenu(eGameContextMenuType.HUB_UPGRADE);
		HubUpgradeContextMenu upgradeMenu = menu as HubUpgradeContextMenu;
		
		return upgradeMenu.GetHubUpgradeButtonPos(zUpgradeType);
	}
	
	private void ActivateTowerBuildMenu(GameContextMenuEvent zEvent)
	{
		TowerBuildContextMenu towerBuildMenu = GetMenu(eGameContextMenuType.TOWER_BUILD) as TowerBuildContextMenu;
		Vector2 pos = EventPos(zEvent);
		
		// The build menu only opens on an INACTIVE socket. Otherwise nothing opens, though
		// latestEvent stays set.
		if (SocketInfo.GetSocketStateWithEntityUid (zEvent.entityUid) == eTowerSocketState.INACTIVE)
		{
			towerBuildMenu.SocketInfo = SocketInfo;
			towerBuildMenu.InteractionPermissionInfo = InteractionPermissionInfo;
			towerBuildMenu.Activate(zEvent, pos);
		}
	}
	
	private void ActivateTowerUpgradeMenu(GameContextMenuEvent zEvent)
	{
		TowerUpgradeContextMenu towerUpgradeMenu = GetMenu(eGameContextMenuType.TOWER_UPGRADE) as TowerUpgradeContextMenu;
		Vector2 pos = EventPos(zEvent);
		
		towerUpgradeMenu.TowerInfo = TowerInfo;
		towerUpgradeMenu.InteractionPermissionInfo = InteractionPermissionInfo;
		
		towerUpgradeMenu.Activate(zEvent, pos);
	}

	private void ActivateHubMenu(GameContextMenuEvent zEvent)
	{
		HubUpgradeContextMenu hubMenu = GetMenu (eGameContextMenuType.HUB_UPGRADE) as HubUpgradeContextMenu;
		Vector2 pos = EventPos (zEvent);
		
		hubMenu.HubInfo = HubInfo;
		hubMenu.InteractionPermissionInfo = InteractionPermissionInfo;
		
		hubMenu.Activate (zEvent, pos);
	}
	
	private void ActivateUserPortalPolicyMenu(GameContextMenuEvent zEvent)
	{	
		UserPortalContextMenu policyMenu = GetMenu(eGameContextMenuType.ISE_FEATURES) as UserPortalContextMenu;
		// The policy menu takes the unclamped portal position and receives the safe widget itself,
		// instead of going through EventPos.
		Vector2 pos = PolicyMenuPos(zEvent);
		
		policyMenu.UserPortalInfo = PortalInfo;
		policyMenu.safeWidget = safeWidget;
		policyMenu.InteractionPermissionInfo = InteractionPermissionInfo;
		
		policyMenu.Activate(zEvent, pos);
	}
	
	private Vector2 PolicyMenuPos(GameContextMenuEvent zEvent)
	{
		// Converts the portal's world position to NGUI coordinates with no offset and no MakeSafe.
		return WorldCoordinateSystem.InWorldToNgui(PortalInfo.GetPortalPositionByEntityUid(zEvent.entityUid));
	}
	
	private void ActivateUserPortalUpgradeMenu (GameContextMenuEvent zEvent)
	{
		UserPortalUpgradeMenu upgradeMenu = GetMenu(eGameContextMenuType.USER_PORTAL_UPGRADE) as UserPortalUpgradeMenu;
		Vector2 pos = EventPos(zEvent);
		
		upgradeMenu.InteractionPermissionInfo = InteractionPermissionInfo;
		
		upgradeMenu.Activate(zEvent, pos);
	}

	private void TowerUpgradeHandler(GameContextMenuTowerUpgradePlan zPlan)
	{
		// The plan only carries the tower's entity id, so the tower type is looked up here to fill
		// the event.
		eTowerType type = TowerInfo.GetTowerTypeByEntityUid(zPlan.towerEntityId);
		TowerUpgradeEvent towerEvent =  new TowerUpgradeEvent(zPlan.towerEntityId, type, zPlan.type, zPlan.cost);
		onTowerUpgrade.Trigger(towerEvent);
	}
	
	private void TowerBuildHandler(GameContextMenuTowerBuildPlan zPlan)
	{
		TowerPurchaseEvent towerEvent = new TowerPurchaseEvent(zPlan.socketEntityUid, zPlan.towerType, zPlan.cost);
		onTowerPurchase.Trigger(towerEvent);
	}

	private void UserPortalPolicyChangeHandler(GameContextMenuUserPortalPolicyChangePlan zPlan)
	{
		UserPortalPolicyEvent policyEvent = new UserPortalPolicyEvent(zPlan.iseEntityId, zPlan.type, zPlan.value);

		onUserPortalPolicyChange.Trigger(policyEvent);
	}
	
	private void HubUpgradeHandler(GameContextMenuHubUpgradePlan zPlan)
	{
		HubUpgradeEvent e = new HubUpgradeEvent(zPlan.hubEntityId, zPlan.type, zPlan.cost);

		onHubUpgrade.Trigger(e);
	}
	
	private void UserPortalUpgradeHandler(GameContextMenuUserPortalUpgradePlan zPlan)
	{
		UserPortalUpgradeEvent e = new UserPortalUpgradeEvent(zPlan.userPortalEntityId, zPlan.type, zPlan.cost);
		
		onUserPortalUpgrade.Trigger(e);
	}

	/// <summary>
	/// Returns the first menu whose Type matches, or logs an error and returns null. Callers cast
	/// the result with as and use it directly.
	/// </summary>
	private GameContextMenu GetMenu(eGameContextMenuType zType)
	{
		foreach (GameContextMenu menu in menus)
		{
			if (menu.Type == zType)
			{
				return menu;
			}
		}
		
		Debug.LogError("No game sub menu for type: " + zType );
		return null;
	}
	
	/// <summary>
	/// Converts the entity's world position to NGUI coordinates, adds a vertical offset per
	/// context, then clamps it with the safe widget. A hub at NGUI (200, 100) gives (200, 185)
	/// before the clamp. A context not listed here leaves pos at zero, and that zero is what gets
	/// clamped.
	/// </summary>
	private Vector2 EventPos(GameContextMenuEvent zEvent)
	{
		Vector2 mapPos = Vector2.zero;
                Vector2 pos = Vector2.zero;
		
		switch (zEvent.context)
		{
		case GameContextMenuEvent.eGameMenuEventContext.SOCKET:
			mapPos = SocketInfo.GetSocketPositionByEntityUid(zEvent.entityUid);
			pos = WorldCoordinateSystem.InWorldToNgui(mapPos);
			break;
			
		case GameContextMenuEvent.eGameMenuEventContext.HUB:
			mapPos = HubInfo.GetHubPositionByEntityUid(zEvent.entityUid);
			pos = WorldCoordinateSystem.InWorldToNgui(mapPos) + new Vector2(0, 85);
			break;
			
		case GameContextMenuEvent.eGameMenuEventContext.TOWER:
			mapPos = TowerInfo.GetTowerPositionByEntityUid(zEvent.entityUid);
			pos = WorldCoordinateSystem.InWorldToNgui(mapPos) + new Vector2(0, 105);
			break;

		case GameContextMenuEvent.eGameMenuEventContext.USER_PORTAL_UPGRADE:
			mapPos = PortalInfo.GetPortalPositionByEntityUid(zEvent.entityUid);
			pos = WorldCoordinateSystem.InWorldToNgui(mapPos) + new Vector2(0, 70);
			break;
		}

		pos = safeWidget.MakeSafe(pos);
		
		return pos;
	}
}
