/*
 * Sits between raw input (taps, drags, zooms and HUD button events) and the game, checking each
 * request against an interaction permission controller built for the level. Only allowed requests
 * are re-raised on the matching public event. Most handlers build a dictionary of context values,
 * such as socket id or upgrade type, and pass it with an eInteractionType to IsInteractionAllowed.
 * Tap handlers often fall back to the background-tap path when denied, which closes context menus
 * and hides tower ranges if background taps are allowed. The provider properties are set from
 * outside and read only here, so they must be assigned before any handler that uses them runs.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Carries a permission target and a new definition string. HandleToggleInteractionPermissionEvent
/// passes it to the permission controller unchanged.
/// </summary>
public class ToggleInteractionPermissionEvent
{
	public eInteractionPermissionTarget target;
	public string newDefinition;
	public ToggleInteractionPermissionEvent(eInteractionPermissionTarget zTarget, string zNewDefinition)
	{
		this.target = zTarget;
		this.newDefinition = zNewDefinition;
	}
}

public class GameInputProcessor
{
	/// <summary>
	/// Created per level in the constructor, and exposed read-only as
	/// InteractionPermissionInformationProvider. Every permission check in this class goes through
	/// it.
	/// </summary>
	private InteractionPermissionController interactionPermissionController;

	private SafeEvent<TowerPurchaseEvent> onTowerPurchaseRequestEvent = new SafeEvent<TowerPurchaseEvent>();
	private SafeEvent<TowerUpgradeEvent> onTowerUpgradeRequestEvent = new SafeEvent<TowerUpgradeEvent>();
	private SafeEvent<HubUpgradeEvent> onHubUpgradeEventRequest = new SafeEvent<HubUpgradeEvent>();
	private SafeEvent<UserPortalPolicyEvent> onUserPortalPolicyChangeEventRequest = new SafeEvent<UserPortalPolicyEvent>();
	private SafeEvent<UserPortalUpgradeEvent> onUserPortalUpgradeEventRequest = new SafeEvent<UserPortalUpgradeEvent>();
	private SafeEvent<GameContextMenuEvent> onGameContextOpenRequestEvent = new SafeEvent<GameContextMenuEvent>();
	private SafeEvent onBackgroundTapRequestEvent = new SafeEvent();
	private SafeEvent onHudContextShouldClearEvent = new SafeEvent();
	private SafeEvent<WaveSkipEvent> onWaveSkipEvent = new SafeEvent<WaveSkipEvent>();
	private SafeEvent<TowerToggleAttackRangeVisibilityEvent> onToggleVisibleTowerAttackRange = new SafeEvent<TowerToggleAttackRangeVisibilityEvent>();
	private SafeEvent<WorldInputEvent>onWorldDragStartEvent = new SafeEvent<WorldInputEvent> ();
	private SafeEvent<WorldMultipleInputEvent> onWorldZoomStart = new SafeEvent<WorldMultipleInputEvent> ();
	private SafeEvent<CollectableEvent> onCollectableCollectedEvent = new SafeEvent<CollectableEvent>();
	private SafeEvent<int> onAchievementPopupClickedEvent = new SafeEvent<int> ();
	private SafeEvent<AchievementEarnedEvent> onAchievementEarnedEvent = new SafeEvent<AchievementEarnedEvent> ();
	private SafeEvent<ScriptedDialogFinishedEvent> onScriptedDialogFinishedEvent = new SafeEvent<ScriptedDialogFinishedEvent>();
	private SafeEvent<eScrollInteractionType> onWorldMovementEvent = new SafeEvent<eScrollInteractionType> ();
	/// <summary>
	/// The level id selects which interaction permissions the controller starts with.
	/// </summary>
	public GameInputProcessor(int zLevelId)
	{
		interactionPermissionController = new InteractionPermissionController (zLevelId);
	}

	public IListenableEvent<TowerPurchaseEvent> OnTowerPurchaseRequest
	{
		get 
		{
			return onTowerPurchaseRequestEvent;
		}
	}
	
	public IListenableEvent<TowerUpgradeEvent> OnTowerUpgradeRequest
	{
		get 
		{
			return onTowerUpgradeRequestEvent;
		}
	}

	public IListenableEvent<HubUpgradeEvent> OnHubUpgradeRequest
	{
		get 
		{
			return onHubUpgradeEventRequest;
		}
	}
	
	public IListenableEvent<UserPortalPolicyEvent> OnUserPortalPolicyChangeRequest
	{
		get 
		{
			return onUserPortalPolicyChangeEventRequest;
		}
	}
	public IListenableEvent<UserPortalUpgradeEvent> OnUserPortalUpgradeRequest
	{
		get 
		{
			return onUserPortalUpgradeEventRequest;
		}
	}
	
	public IListenableEvent<GameContextMenuEvent> OnGameContextOpenRequest
	{
		get 
		{
			return onGameContextOpenRequestEvent;
		}
	}
	public IListenableEvent OnBackgroundTapRequest
	{
		get 
		{
			return onBackgroundTapRequestEvent;
		}
	}
	
	public IListenableEvent OnHudContextShouldClear
	{
		get 
		{
			return onHudContextShouldClearEvent;
		}
	}
	
	public IListenableEvent<WaveSkipEvent> OnWaveSkipEvent
	{
		get 
		{
			return onWaveSkipEvent;
		}
	}

	public IListenableEvent<TowerToggleAttackRangeVisibilityEvent> OnToggleVisibleTowerAttackRange
	{
		get 
		{
			return onToggleVisibleTowerAttackRange;
		}
	}

	public IListenableEvent<WorldInputEvent> OnWorldDragStart
	{
		get 
		{
			return onWorldDragStartEvent;
		}
	}

	public IListenableEvent<WorldMultipleInputEvent> OnWorldZoomStart
	{
		get 
		{
			return onWorldZoomStart;
		}
	}

	public IListenableEvent<CollectableEvent> OnCollectableCollected
	{
		get 
		{
			return onCollectableCollectedEvent;
		}
	}

	public IListenableEvent<int> OnAchievementPopupClickedEvent
	{
		get 
		{
			return onAchievementPopupClickedEvent;
		}
	}

	public IListenableEvent<AchievementEarnedEvent> OnAchievementEarnedEvent
	{
		get 
		{
			return onAchievementEarnedEvent;
		}
	}

	public IListenableEvent<ScriptedDialogFinishedEvent> OnScriptedDialogFinishedEvent
	{
		get 
		{
			return onScriptedDialogFinishedEvent;
		}
	}
	
	public IListenableEvent<eScrollInteractionType> OnWorldMovementEvent
	{
		get 
		{
			return onWorldMovementEvent;
		}
	}

	public IInteractionPermissionInformationProvider InteractionPermissionInformationProvider
	{
		get 
		{
			return interactionPermissionController;
		}
	}

	/// <summary>
	/// Write-only from outside. The socket tap handler reads it, so it must be set before sockets
	/// can be tapped.
	/// </summary>
	public ITowerSocketInformationProvider TowerSocketInformationProvider
	{
		private get;
		set;
	}

	public IPortalInformationProvider PortalInformationProvider
	{
		private get;
		set;
	}
	public ICollectableInformationProvider CollectableInformationProvider
	{
		private get;
		set;
	}
	public IHubInformationProvider HubInformationProvider
	{
		private get;
		set;
	}
	/// <summary>
	/// Used to pass whether a conversation is running to the permission checks for selecting
	/// sockets, towers, hubs and portals.
	/// </summary>
	public IScriptHudInformationProvider ScriptInfo	
	{
		private get;
		set;
	}

	/// <summary>
	/// Removes listeners from the SafeEvents of this instance through the helper. Call it when the
	/// processor is discarded.
	/// </summary>
	public void Destroy()
	{
		SafeEventHelper.SuperRemoveAll (this);
	}

	/// <summary>
	/// A world press first counts as a background tap, which closes open menus. The drag event is
	/// only raised if scrolling is allowed, and it carries the press position only.
	/// </summary>
	public void HandleWorldPressedEvent(WorldInputEvent zEvent)
	{
		HandleBackgroundTapEvent ();
		Dictionary<string, object> additionalDataForUserEvent = new Dictionary<string, object>();
		if (InteractionPermissionInformationProvider.IsInteractionAllowed(eInteractionType.SCROLL_WORLD,additionalDataForUserEvent))
		{
			onWorldDragStartEvent.Trigger(new WorldInputEvent(zEvent.positionInWorld));
		}
	}

	/// <summary>
	/// Like a world press, but gated on zoom permission, and it forwards the original event object.
	/// </summary>
	public void HandleWorldMultipleInputEvent(WorldMultipleInputEvent zEvent)
	{
		HandleBackgroundTapEvent ();
		Dictionary<string, object> additionalDataForUserEvent = new Dictionary<string, object>();
		if (InteractionPermissionInformationProvider.IsInteractionAllowed(eInteractionType.ZOOM_WORLD,additionalDataForUserEvent))
		{
			onWorldZoomStart.Trigger(zEvent);
		}
	}


	public void HandleSocketTappedEvent(WorldEntityEvent zEvent)
	{
		// A negative id means the tapped entity is not a known socket. The tap is logged and
		// ignored, with no background handling.
		int socketId = TowerSocketInformationProvider.GetSocketId (zEvent.entityUid);
		if(socketId < 0)
		{
			Debug.LogError("socket pressed which doesn't exist!");
			return;
		}

		eTowerSocketState socketState = TowerSocketInformationProvider.GetSocketStateWithEntityUid (zEvent.entityUid);
		
		// Tapping a socket already in the ACTIVE state is handled like a background tap rather
		// than opening the socket menu.
		if (socketState == eTowerSocketState.ACTIVE) 
		{
			HandleBackgroundTapEvent();
		}
		else 
		{
			Dictionary<string, object> additionalDataForUserEvent = new Dictionary<string, object>();
			// The socket id lets the permission rules allow or deny individual sockets.
			additionalDataForUserEvent ["socketId"] = socketId;
			if(InteractionPermissionInformationProvider.IsInteractionAllowed(eInteractionType.SELECT_TOWER_SOCKET, additionalDataForUserEvent, ScriptInfo.IsInConversation()))
			{
				// Any visible tower range is hidden before the socket menu opens.
				onToggleVisibleTowerAttackRange.Trigger (TowerToggleAttackRangeVisibilityEvent.Hide);
				onGameContextOpenRequestEvent.Trigger (new GameContextMenuEvent (GameContextMenuEvent.eGameMenuEventContext.SOCKET, zEvent.entityUid));
			}
			else
			{
				// When denied, the tap falls back to background behaviour, and the touch sound
				// plays only if background taps are allowed.
				HandleBackgroundTapEvent();
				if(InteractionPermissionInformationProvider.IsInteractionAllowed(eInteractionType.SELECT_BACKGROUND,new Dictionary<string, object>(),false))
				{
					SingletonMonoBehaviour<SoundManager>.Instance.PlayRandomPitchOneShot ("backgroundTouch", string.Empty);
				}
			}
		}
	}

	public void HandleTowerTappedEvent(WorldEntityEvent zEvent)
	{
		Dictionary<string, object> additionalDataForUserEvent = new Dictionary<string, object>();

		// A permitted selection opens the tower menu and plays the select sound. Otherwise the tap
		// is treated as a background tap.
		if(InteractionPermissionInformationProvider.IsInteractionAllowed (eInteractionType.SELECT_TOWER,additionalDataForUserEvent,ScriptInfo.IsInConversation()))
		{
			onGameContextOpenRequestEvent.Trigger(new GameContextMenuEvent(GameContextMenuEvent.eGameMenuEventContext.TOWER, zEvent.entityUid));
			SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot ("towerSelect", string.Empty);
		}
		else 
		{
			HandleBackgroundTapEvent();
			
			if(InteractionPermissionInformationProvider.IsInteractionAllowed(eInteractionType.SELECT_BACKGROUND,additionalDataForUserEvent,false))
			{
				SingletonMonoBehaviour<SoundManager>.Instance.PlayRandomPitchOneShot ("backgroundTouch", string.Empty);
			}
		}

		// Runs whether or not the tower menu opened. If background taps are allowed, all ranges
		// are hidden first and then only this tower's range is shown.
		if(InteractionPermissionInformationProvider.IsInteractionAllowed(eInteractionType.SELECT_BACKGROUND,additionalDataForUserEvent,false))
		{
			onToggleVisibleTowerAttackRange.Trigger(TowerToggleAttackRangeVisibilityEvent.Hide);
			onToggleVisibleTowerAttackRange.Trigger(new TowerToggleAttackRangeVisibilityEvent(zEvent.entityUid, true));
		 }
	}

	
	public void HandleHubTappedEvent(WorldEntityEvent zEvent)
	{
		// The background tap runs before any check, so an open menu closes even when the hub menu
		// then opens.
		HandleBackgroundTapEvent ();
		eHubUpgradeType hubUpgrade = HubInformationProvider.GetHubUpgradeStateByEntityUid (zEvent.entityUid);
		
		
		// A hub in the VIRTUALISATION upgrade state never opens a menu. It only plays the touch
		// sound, without a permission check.
		if (hubUpgrade == eHubUpgradeType.VIRTUALISATION) 
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlayRandomPitchOneShot ("backgroundTouch", string.Empty);
			return;
		}
		
		Dictionary<string, object> additionalDataForUserEvent = new Dictionary<string, object>();
		// The hub id lets the permission rules allow only particular hubs.
		additionalDataForUserEvent["hubId"] = HubInformationProvider.GetHubIdByEntityUid (zEvent.entityUid);
		
		if(InteractionPermissionInformationProvider.IsInteractionAllowed (eInteractionType.SELECT_HUB, additionalDataForUserEvent,ScriptInfo.IsInConversation()))
		{
			onGameContextOpenRequestEvent.Trigger(new GameContextMenuEvent(GameContextMenuEvent.eGameMenuEventContext.HUB, zEvent.entityUid));
		}
		else
		if(InteractionPermissionInformationProvider.IsInteractionAllowed(eInteractionType.SELECT_BACKGROUND,new Dictionary<string, object>(),false))
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlayRandomPitchOneShot ("backgroundTouch", string.Empty);
		}
		
	}
	
	
	public void HandlePortalTapEvent(WorldEntityEvent zEvent)
	{
		Dictionary<string, object> additionalDataForUserEvent = new Dictionary<string, object>();
		// SELECT_USER_PORTAL is checked here with no context and the conversation flag.
		// HandleUserPortalTapEvent checks it again with the portal's upgrade level.
		if (InteractionPermissionInformationProvider.IsInteractionAllowed (eInteractionType.SELECT_USER_PORTAL, additionalDataForUserEvent, ScriptInfo.IsInConversation())) 
		{
			onToggleVisibleTowerAttackRange.Trigger(TowerToggleAttackRangeVisibilityEvent.Hide);
			
			ePortalType portalType = PortalInformationProvider.GetPortalTypeByEntityUid (zEvent.entityUid);
			// Only user portals have a menu. Any other portal type is handled like a background
			// tap.
			if(portalType == ePortalType.USER)
			{
				HandleUserPortalTapEvent(zEvent);
			}
			else
			{
				HandleBackgroundTapEvent();
				if(InteractionPermissionInformationProvider.IsInteractionAllowed(eInteractionType.SELECT_BACKGROUND,additionalDataForUserEvent,false))
				{
					SingletonMonoBehaviour<SoundManager>.Instance.PlayRandomPitchOneShot ("backgroundTouch", string.Empty);
				}
			}
		}
		else if(InteractionPermissionInformationProvider.IsInteractionAllowed(eInteractionType.SELECT_BACKGROUND,additionalDataForUserEvent,false))
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlayRandomPitchOneShot ("backgroundTouch", string.Empty);
		}
	}


	public void HandleCollectableTapEvent(WorldEntityEvent zEvent)
	{
		// Type and position are read before the permission check, so the collectable provider is
		// queried even when collecting is denied.
		eCollectableType collectableType = CollectableInformationProvider.GetCollectableType (zEvent.entityUid);
		Vector2 collectablePosition = CollectableInformationProvider.GetCollectiblePositionByUid (zEvent.entityUid);
		Dictionary<string, object> additionalDataForUserEvent = new Dictionary<string, object>();
		if(InteractionPermissionInformationProvider.IsInteractionAllowed(eInteractionType.TAP_COLLECTABLE,additionalDataForUserEvent,false))
		{	
			onToggleVisibleTowerAttackRange.Trigger(TowerToggleAttackRangeVisibilityEvent.Hide);
			
			CollectableEvent collectable = new CollectableEvent (collectableType, zEvent.entityUid, collectablePosition);
			onCollectableCollectedEvent.Trigger (collectable);
		}
	}



	/// <summary>
	/// Public entry for background taps, and also the shared fallback for the handlers above. It
	/// does nothing unless background selection is allowed.
	/// </summary>
	public void HandleBackgroundTapEvent ()
	{
		Dictionary<string, object> additionalDataForUserEvent = new Dictionary<string, object>();
		if(InteractionPermissionInformationProvider.IsInteractionAllowed(eInteractionType.SELECT_BACKGROUND, additionalDataForUserEvent, false))
		{
			onBackgroundTapRequestEvent.Trigger ();
			onToggleVisibleTowerAttackRange.Trigger(TowerToggleAttackRangeVisibilityEvent.Hide);
		}
	}

	public void HandleTowerPurchaseEvent (TowerPurchaseEvent zEvent)
	{
		Dictionary<string, object> additionalDataForUserEvent = new Dictionary<string, object>();
		// The tower type lets the permission rules limit which towers may be built.
		additionalDataForUserEvent["towerType"] = zEvent.towerType;
		if(InteractionPermissionInformationProvider.IsInteractionAllowed (eInteractionType.BUILD_TOWER, additionalDataForUserEvent))
		{
			onTowerPurchaseRequestEvent.Trigger(zEvent);
			// After a permitted purchase, the HUD context is told to clear.
			onHudContextShouldClearEvent.Trigger ();
		}
	}

	public void HandleTowerUpgradeEvent (TowerUpgradeEvent zEvent)
	{
		Dictionary<string, object> additionalDataForUserEvent = new Dictionary<string, object>();
		additionalDataForUserEvent ["upgradeType"] = zEvent.upgradeType;
		if(InteractionPermissionInformationProvider.IsInteractionAllowed (eInteractionType.UPGRADE_TOWER, additionalDataForUserEvent))
		{
			onTowerUpgradeRequestEvent.Trigger(zEvent);
			onHudContextShouldClearEvent.Trigger ();
			// Also sends a range event for entity 0 with visibility false once the upgrade request
			// is out.
			onToggleVisibleTowerAttackRange.Trigger(new TowerToggleAttackRangeVisibilityEvent(0, false));
		}
	}

	public void HandleHubUpgradeEvent (HubUpgradeEvent zEvent)
	{
		Dictionary<string, object> additionalDataForUserEvent = new Dictionary<string, object>();
		additionalDataForUserEvent ["upgradeType"] = zEvent.upgradeType;
		if(InteractionPermissionInformationProvider.IsInteractionAllowed (eInteractionType.UPGRADE_HUB, additionalDataForUserEvent))
		{
			onHubUpgradeEventRequest.Trigger(zEvent);
			onHudContextShouldClearEvent.Trigger ();
		}
	}




	public void HandleUserPortalPolicyChangeEvent(UserPortalPolicyEvent zEvent)
	{
		Dictionary<string, object> additionalDataForUserEvent = new Dictionary<string, object>();
		// Both the policy type and its new value go to the permission check, so the rules can
		// restrict particular values. No HUD clear follows this request.
		additionalDataForUserEvent["policyType"] = zEvent.policyType;
		additionalDataForUserEvent["policyValue"] = zEvent.newPolicyValue;
		if(InteractionPermissionInformationProvider.IsInteractionAllowed (eInteractionType.SET_ISE_POLICY, additionalDataForUserEvent))
		{
			onUserPortalPolicyChangeEventRequest.Trigger(zEvent);
		}
	}

	public void HandleUserPortalUpgradeEvent (UserPortalUpgradeEvent zEvent)
	{
		Dictionary<string, object> additionalDataForUserEvent = new Dictionary<string, object>();
		if(InteractionPermissionInformationProvider.IsInteractionAllowed (eInteractionType.UPGRADE_PORTAL, additionalDataForUserEvent))
		{
			onUserPortalUpgradeEventRequest.Trigger(zEvent);
			onHudContextShouldClearEvent.Trigger ();
		}
	}
	
	
	/// <summary>
	/// Permission changes go straight to the controller, with no permission check of their own.
	/// </summary>
	public void HandleToggleInteractionPermissionEvent(ToggleInteractionPermissionEvent zEvent)
	{
		interactionPermissionController.HandleInteractionPermissionToggleEvent(zEvent);
	}

	public void HandleWaveSkipEvent(WaveSkipEvent zEvent)
	{
		// FORCE skips bypass the permission check entirely. Other skip types need SKIP_WAVE to be
		// allowed.
		if (zEvent.Type == WaveSkipEvent.eType.FORCE)
		{
			onWaveSkipEvent.Trigger (zEvent);
			return;
		}

		Dictionary<string, object> additionalDataForUserEvent = new Dictionary<string, object>();
		if(InteractionPermissionInformationProvider.IsInteractionAllowed (eInteractionType.SKIP_WAVE, additionalDataForUserEvent))
		{
			onWaveSkipEvent.Trigger (zEvent);
		}
	}

	public void HandleAchievementEarnedEvent(AchievementEarnedEvent zEvent)
	{
		Dictionary<string, object> additionalDataForUserEvent = new Dictionary<string, object> ();
		// The event is always forwarded. When popups are not allowed, ShowNow is set to false
		// first.
		if (InteractionPermissionInformationProvider.IsInteractionAllowed (eInteractionType.ACHIEVEMENT_POPUP, additionalDataForUserEvent)) 
		{
			onAchievementEarnedEvent.Trigger(zEvent);
		}
		else
		{
			zEvent.ShowNow = false;
			onAchievementEarnedEvent.Trigger(zEvent);
		}
	}


	public void HandleAchievementPopupClickedEvent(int zAchievementId)
	{
		
		Dictionary<string, object> additionalDataForUserEvent = new Dictionary<string, object> ();
		if (InteractionPermissionInformationProvider.IsInteractionAllowed (eInteractionType.VIEW_ACHIEVEMENTS, additionalDataForUserEvent)) 
		{
			onAchievementPopupClickedEvent.Trigger(zAchievementId);
		}
	}

	public void HandleScriptedDialogFinishedEvent(ScriptedDialogFinishedEvent zEvent)
	{
		// Forwarded with no permission check.
		onScriptedDialogFinishedEvent.Trigger (zEvent);
	}

	public void HandleWorldMovement(eScrollInteractionType zEvent)
	{
		Dictionary<string, object> additionalDataForUserEvent = new Dictionary<string, object>();
		// Movement uses the same SCROLL_WORLD permission as drag start.
		if (InteractionPermissionInformationProvider.IsInteractionAllowed (eInteractionType.SCROLL_WORLD, additionalDataForUserEvent)) 
		{
			onWorldMovementEvent.Trigger (zEvent);			
		}
	}


	/// <summary>
	/// Opens the menu matching the portal's upgrade level. NONE opens the upgrade menu, ISE opens
	/// the policy menu, and any other level plays the select sound but opens nothing. A denied
	/// check becomes a background tap.
	/// </summary>
	private void HandleUserPortalTapEvent(WorldEntityEvent zEvent)
	{
		eUserPortalUpgradeType portalUpgrade = PortalInformationProvider.GetUserPortalUpgradeLevelByEntityUid (zEvent.entityUid);
		Dictionary<string, object> additionalDataForUserEvent = new Dictionary<string, object>();
		additionalDataForUserEvent ["userPortalUpgradeType"] = portalUpgrade;
		if(InteractionPermissionInformationProvider.IsInteractionAllowed (eInteractionType.SELECT_USER_PORTAL, additionalDataForUserEvent))
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot ("userPortalSelect", string.Empty);
				
				switch (portalUpgrade) 
			{
			case eUserPortalUpgradeType.NONE:
				onGameContextOpenRequestEvent.Trigger(new GameContextMenuEvent(GameContextMenuEvent.eGameMenuEventContext.USER_PORTAL_UPGRADE, zEvent.entityUid));
				break;
			case eUserPortalUpgradeType.ISE:
				onGameContextOpenRequestEvent.Trigger(new GameContextMenuEvent(GameContextMenuEvent.eGameMenuEventContext.USER_PORTAL_POLICY_CHANGE, zEvent.entityUid));
				break;
			default:
				break;
			}
		}
		else
		{
			HandleBackgroundTapEvent();
		}
	}
}
