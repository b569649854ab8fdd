/*
 * Routes scripted tutorial events to the HUD's child script contexts. Dialogue lines open the
 * conversation overlay, hint events become a finger pointer placed over a HUD button or a world
 * object, and overlay toggles open information overlays. Contexts are collected once from the
 * children and looked up by type. The handlers call EnsureInitialised so they work even when
 * invoked before Awake. The latest hint event is kept so RefreshPosition can recompute its target.
 * HUD-wide effects such as clearing menus, toggling the main HUD, HUD-free changes and finished
 * dialogs are only re-triggered as events for listeners.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


public class GameHudScriptManager : MonoBehaviour, IScriptHudInformationProvider
{
	/// <summary>
	/// Vertical offsets added to a hint target so the finger sits above it: 80 for upgrade buttons,
	/// 180 for portals and hubs, and 40 for the rest. The units follow the hint's position type.
	/// </summary>
	public const int FINGER_VERTICAL_OFFSET = 40;
	public const int UPGRADE_BUTTON_FINGER_VERTICAL_OFFSET = 80;
	public const int USER_PORTAL_FINGER_VERTICAL_OFFSET = 180;
	public const int HUB_FINGER_VERTICAL_OFFSET = 180;
	public const string PORTRAIT_SPRITE_NAME_PREFIX = "portrait_";

	public IListenableEvent OnClearContextMenus
	{
		get { return onClearContextMenus; }
	}

	public IListenableEvent<eScriptedHudVisiblityState> OnToggleMainHud
	{
		get { return onToggleMainHud; }
	}

	public IListenableEvent<bool> OnHudFree
	{
		get { return onHudFree; }
	}

	public IListenableEvent<ScriptedDialogFinishedEvent> OnScriptedDialogFinishedEvent
	{
		get { return onScriptedDialogFinishedEvent; }
	}

	/// <summary>
	/// Write-only. The value is passed straight to the first HINTS context and is not stored here.
	/// </summary>
	public IWorldCoordinateSystem WorldCoordinateSystem
	{
		set
		{
			GameHudHintContext hintContext = GetContext(eGameHudScriptContextType.HINTS) as GameHudHintContext;
			hintContext.WorldCoordinateSystem = value;
		}
	}

	/// <summary>
	/// These providers are set from outside and read only when a hint or a refresh needs a target
	/// position, so they must be assigned before such hints arrive.
	/// </summary>
	public IGameHudInformationProvider GameHud
	{
		private get;
		set;
	}

	public ITowerSocketInformationProvider SocketInfo
	{
		private get;
		set;
	}

	public IPortalInformationProvider PortalInfo
	{
		private get;
		set;
	}

	public IHubInformationProvider HubInfo
	{
		private get;
		set;
	}

	private bool initialised = false;
	/// <summary>
	/// Last hint event received, including CLEAR_ALL_HINTS. RefreshPosition replays it and does
	/// nothing while it is still null.
	/// </summary>
	private ScriptHintEvent latestEvent;

	private void Awake()
	{
		EnsureInitialised();
	}

	/// <summary>
	/// The first call gathers every GameHudScriptContext under this object, including inactive
	/// ones, then closes them all and subscribes to the conversation overlay's finished event. The
	/// flag keeps later calls from adding duplicate contexts or a second listener.
	/// </summary>
	private void EnsureInitialised()
	{
		if( initialised )
			return;

		initialised = true;
		
		GameHudScriptContext[] allContexts = GetComponentsInChildren<GameHudScriptContext>( true );
		foreach( GameHudScriptContext context in allContexts )
			contexts.Add( context );

		// Start with every context hidden, whatever state it had in the scene.
		CloseAll();

		//set up conversation script overlay

		GameHudConversationContext conversationContext = GetContext( eGameHudScriptContextType.CONVERSATION_OVERLAY ) as GameHudConversationContext;
		conversationContext.OnScriptedDialogFinishedEvent.AddListener( HandleScriptedDialogFinishedEvent );
	}

	/// <summary>
	/// Forwards the pause to every context, active or not.
	/// </summary>
	public void Pause( eGamePauseEventType zPauseType )
	{
		foreach( GameHudScriptContext context in contexts )
			context.Pause( zPauseType );
	}

	/// <summary>
	/// Only active contexts are ticked, using frame time.
	/// </summary>
	public void Update()
	{
		foreach( GameHudScriptContext context in contexts )
		{
			if( context.Active )
				context.UpdateTime( Time.deltaTime );
		}
	}

	/// <summary>
	/// This handler and the next one do no work beyond re-triggering the matching event for
	/// listeners.
	/// </summary>
	public void HandleScriptedClearHudSelectionEvent( ScriptedClearHudSelectionEvent zEvent )
	{
		onClearContextMenus.Trigger();
	}

	public void HandleScriptedToggleHudvisibilityEvent( ScriptedToggleHudVisibilityEvent zEvent )
	{
		onToggleMainHud.Trigger( zEvent.newState );
	}

	/// <summary>
	/// Builds a conversation entry whose portrait sprite is the prefix plus the character enum's
	/// name; for example, a character named X gives portrait_X. It then shows the entry, triggers
	/// OnHudFree with false, and records in player progress that the character was seen.
	/// </summary>
	public void HandleScriptedDialogueEvent( ScriptedDialogueEvent zEvent )
	{
		EnsureInitialised();

		GameHudScriptContextData contextData = new GameHudScriptContextData();
		contextData.text = zEvent.Text;
		contextData.character = zEvent.Character;
		contextData.spriteName = PORTRAIT_SPRITE_NAME_PREFIX + zEvent.Character.ToString();
		contextData.side = zEvent.Side;
		contextData.context = eGameHudScriptContextType.CONVERSATION_OVERLAY;

		GameHudScriptContext context = GetContext( contextData.context );
		context.Activate( contextData );

		onHudFree.Trigger( false );

		Player.Data.progress.RecordcharacterSighting( zEvent.Character );
	}

	/// <summary>
	/// Listener for the conversation overlay's own finished event, wired in EnsureInitialised. It
	/// hides the overlay before forwarding the event to OnScriptedDialogFinishedEvent listeners.
	/// </summary>
	public void HandleScriptedDialogFinishedEvent( ScriptedDialogFinishedEvent zEvent )
	{
		EnsureInitialised();

		GameHudConversationContext conversationContext = GetContext( eGameHudScriptContextType.CONVERSATION_OVERLAY ) as GameHudConversationContext;
		conversationContext.Deactivate();

		onScriptedDialogFinishedEvent.Trigger( zEvent );
	}

	/// <summary>
	/// Information overlays carry only the overlay name and its new state, with no text or
	/// position.
	/// </summary>
	public void HandleScriptedToggleHudOverlayEvent( ScriptedToggleHudOverlayEvent zEvent )
	{
		EnsureInitialised();

		GameHudScriptContextData contextData = new GameHudScriptContextData();
		contextData.infoOverlayName = zEvent.name;
		contextData.infoOverlayState = zEvent.newState;
		contextData.context = eGameHudScriptContextType.INFORMATION_OVERLAY;

		GameHudScriptContext context = GetContext( contextData.context );
		context.Activate( contextData );
	}

	/// <summary>
	/// Turns a hint event into context data and activates the first HINTS context. The event is
	/// stored before the switch so RefreshPosition can replay it. Each case casts the event to its
	/// subtype and picks a target. HUD buttons give NGUI coordinates, while sockets, the user
	/// portal and hubs give IN_WORLD ones. For example, a TOWER_BUILD button at (120, 300) gets a
	/// finger at (120, 340).
	/// </summary>
	public void HandleScriptHintEvent( ScriptHintEvent zEvent )
	{
		EnsureInitialised();
		latestEvent = zEvent;

		GameHudScriptContextData contextData = new GameHudScriptContextData();
		contextData.text = zEvent.text;
		contextData.showFinger = true;

		switch( zEvent.type )
		{
			// Returns early, so no hint context is activated for this type.
			case eScriptHintEventType.CLEAR_ALL_HINTS:
				DeactivateAllHints();
				return;

			case eScriptHintEventType.TOWER_BUILD:
				ScriptHintEventBuildTower buildTowerHint = zEvent as ScriptHintEventBuildTower;
				contextData.pos = GameHud.GetTowerBuildButtonPos( buildTowerHint.towerType ) + new Vector2( 0, FINGER_VERTICAL_OFFSET);
				contextData.positionType = GameHudScriptContextData.ePositionType.NGUI;
				break;

			case eScriptHintEventType.SELECT_SOCKET:
				ScriptHintEventSelectSocket selectSocketHint = zEvent as ScriptHintEventSelectSocket;
				contextData.pos = SocketInfo.GetSocketPositionBySocketId( selectSocketHint.socketId ) + new Vector2(0, FINGER_VERTICAL_OFFSET);
				contextData.positionType = GameHudScriptContextData.ePositionType.IN_WORLD;
				break;

			// The SELECT_ANY cases show text without a finger and leave pos at its default.
			case eScriptHintEventType.SELECT_ANY_SOCKET:
				contextData.showFinger = false;
				break;

			case eScriptHintEventType.SELECT_ANY_TOWER:
				contextData.showFinger = false;
				break;

			case eScriptHintEventType.TOWER_UPGRADE:
				ScriptHintEventUpgradeTower upgradeTowerHint = zEvent as ScriptHintEventUpgradeTower;
				contextData.pos = GameHud.GetTowerUpgradeButtonPos( upgradeTowerHint.UpgradeType ) + new Vector2(0, UPGRADE_BUTTON_FINGER_VERTICAL_OFFSET);
				contextData.positionType = GameHudScriptContextData.ePositionType.NGUI;
				break;

			// The user portal is looked up by portal type rather than by an id carried in the
			// event.
			case eScriptHintEventType.SELECT_USER_PORTAL:
				int userPortalUID = PortalInfo.GetPortalUidByType( ePortalType.USER );
				Vector2 userPortalPos = PortalInfo.GetPortalPositionByEntityUid( userPortalUID ) + new Vector2(0, USER_PORTAL_FINGER_VERTICAL_OFFSET );
				contextData.pos = userPortalPos;
				contextData.positionType = GameHudScriptContextData.ePositionType.IN_WORLD;
				break;

			case eScriptHintEventType.USER_PORTAL_POLICY_SET:
				ScriptHintEventUserPortalSetPolicy setPolicyHint = zEvent as ScriptHintEventUserPortalSetPolicy;
				contextData.pos = GameHud.GetIsePolicyButtonPos( setPolicyHint.PolicyType ) + new Vector2( 0, FINGER_VERTICAL_OFFSET );
				contextData.positionType = GameHudScriptContextData.ePositionType.NGUI;
				break;

			case eScriptHintEventType.USER_PORTAL_UPGRADE:
				ScriptHintEventUserPortalUpgrade portalUpgradeHint = zEvent as ScriptHintEventUserPortalUpgrade;
				contextData.pos = GameHud.GetUserPortalUpgradeButtonPos( portalUpgradeHint.UpgradeType ) + new Vector2(0, UPGRADE_BUTTON_FINGER_VERTICAL_OFFSET );
				contextData.positionType = GameHudScriptContextData.ePositionType.NGUI;
				break;

			// The event names a hub id, which is mapped to an entity uid before the position
			// lookup.
			case eScriptHintEventType.SELECT_HUB:
				ScriptHintEventSelectHub selectHubHint = zEvent as ScriptHintEventSelectHub;
				int hubUid = HubInfo.GetEntityUidByHubId( selectHubHint.hubId );
				Vector2 hubPos = HubInfo.GetHubPositionByEntityUid( hubUid ) + new Vector2(0, HUB_FINGER_VERTICAL_OFFSET );
				contextData.pos = hubPos;
				contextData.positionType = GameHudScriptContextData.ePositionType.IN_WORLD;
				break;

			case eScriptHintEventType.HUB_UPGRADE:
				ScriptHintEventHubUpgrade hubUpgradeHint = zEvent as ScriptHintEventHubUpgrade;
				contextData.pos = GameHud.GetHubUpgradeButtonPos( hubUpgradeHint.UpgradeType ) + new Vector2(0, UPGRADE_BUTTON_FINGER_VERTICAL_OFFSET );
				contextData.positionType = GameHudScriptContextData.ePositionType.NGUI;
				break;

			// Unknown types still activate the hint with its text, just without a finger.
			default:
				Debug.LogError( "unhandled script hint event " + zEvent.type );
				contextData.showFinger = false;
				break;
		}

		GameHudHintContext hintContext = GetContext( eGameHudScriptContextType.HINTS ) as GameHudHintContext;
		hintContext.Activate( contextData );
	}

	/// <summary>
	/// Deactivates every HINTS context, not only the first one that HandleScriptHintEvent
	/// activates.
	/// </summary>
	public void DeactivateAllHints()
	{
		EnsureInitialised();

		List<GameHudScriptContext> hintContexts = GetContexts( eGameHudScriptContextType.HINTS );
		foreach( GameHudScriptContext context in hintContexts )
			context.Deactivate();
	}

	/// <summary>
	/// True while the conversation overlay context reports itself active.
	/// </summary>
	public bool IsInConversation()
	{
		GameHudConversationContext conversationContext = GetContext( eGameHudScriptContextType.CONVERSATION_OVERLAY ) as GameHudConversationContext;
		if( conversationContext.Active )
			return true;
		return false;
	}

	/// <summary>
	/// Recomputes a hint's target the same way HandleScriptHintEvent does, offsets included, so the
	/// two switches must change together. Types without a target return Vector2.zero.
	/// CLEAR_ALL_HINTS also deactivates all hints here.
	/// </summary>
	private Vector2 EventPos( ScriptHintEvent zEvent )
	{
		Vector2 pos = Vector2.zero;

		switch( zEvent.type )
		{
			case eScriptHintEventType.CLEAR_ALL_HINTS:
				DeactivateAllHints();
				break;

			case eScriptHintEventType.TOWER_BUILD:
				ScriptHintEventBuildTower buildTowerHint = zEvent as ScriptHintEventBuildTower;
				pos = GameHud.GetTowerBuildButtonPos( buildTowerHint.towerType ) + new Vector2( 0, FINGER_VERTICAL_OFFSET );
				break;

			case eScriptHintEventType.SELECT_SOCKET:
				ScriptHintEventSelectSocket selectSocketHint = zEvent as ScriptHintEventSelectSocket;
				pos = SocketInfo.GetSocketPositionBySocketId( selectSocketHint.socketId ) + new Vector2( 0, FINGER_VERTICAL_OFFSET );
				break;

			case eScriptHintEventType.SELECT_ANY_SOCKET:
				
				break;

			case eScriptHintEventType.SELECT_ANY_TOWER:
				
				break;

			case eScriptHintEventType.TOWER_UPGRADE:
				ScriptHintEventUpgradeTower upgradeTowerHint = zEvent as ScriptHintEventUpgradeTower;
				pos = GameHud.GetTowerUpgradeButtonPos( upgradeTowerHint.UpgradeType ) + new Vector2(0, UPGRADE_BUTTON_FINGER_VERTICAL_OFFSET);
				break;

			case eScriptHintEventType.SELECT_USER_PORTAL:
				int userPortalUID = PortalInfo.GetPortalUidByType( ePortalType.USER );
				Vector2 userPortalPos = PortalInfo.GetPortalPositionByEntityUid( userPortalUID ) + new Vector2( 0, USER_PORTAL_FINGER_VERTICAL_OFFSET );
				pos = userPortalPos;
				break;

			case eScriptHintEventType.USER_PORTAL_POLICY_SET:
				ScriptHintEventUserPortalSetPolicy setPolicyHint = zEvent as ScriptHintEventUserPortalSetPolicy;
				pos = GameHud.GetIsePolicyButtonPos( setPolicyHint.PolicyType ) + new Vector2( 0, FINGER_VERTICAL_OFFSET );
				break;

			case eScriptHintEventType.USER_PORTAL_UPGRADE:
				ScriptHintEventUserPortalUpgrade portalUpgradeHint = zEvent as ScriptHintEventUserPortalUpgrade;
				pos = GameHud.GetUserPortalUpgradeButtonPos( portalUpgradeHint.UpgradeType ) + new Vector2(0, UPGRADE_BUTTON_FINGER_VERTICAL_OFFSET );
				break;

			case eScriptHintEventType.SELECT_HUB:
				ScriptHintEventSelectHub selectHubHint = zEvent as ScriptHintEventSelectHub;
				int hubUid = HubInfo.GetEntityUidByHubId( selectHubHint.hubId );
				Vector2 hubPos = HubInfo.GetHubPositionByEntityUid( hubUid ) + new Vector2(0, HUB_FINGER_VERTICAL_OFFSET );
				pos = hubPos;
				break;

			case eScriptHintEventType.HUB_UPGRADE:
				ScriptHintEventHubUpgrade hubUpgradeHint = zEvent as ScriptHintEventHubUpgrade;
				pos = GameHud.GetHubUpgradeButtonPos( hubUpgradeHint.UpgradeType ) + new Vector2(0, UPGRADE_BUTTON_FINGER_VERTICAL_OFFSET );
				break;

			default:
				Debug.LogError( "unhandled script hint event " + zEvent.type );
				break;
		}
		return pos;
	}

	/// <summary>
	/// Pushes the latest hint's recomputed target to every context whose component is enabled,
	/// whatever its type. The check uses the enabled flag, not Active.
	/// </summary>
	public void RefreshPosition()
	{
		if( latestEvent == null )
			return;

		Vector2 pos = EventPos( latestEvent );

		foreach( GameHudScriptContext context in contexts )
		{	
			if( context.enabled )
				context.RefreshPosition( pos );
		}
	}

	/// <summary>
	/// Hides every context. It runs during initialisation and can also be called from outside.
	/// </summary>
	public void CloseAll()
	{
		foreach( GameHudScriptContext context in contexts )
			context.Deactivate();
	}

	/// <summary>
	/// Returns the first context of the given type in child order. When none exists, it logs an
	/// error and returns null.
	/// </summary>
	private GameHudScriptContext GetContext( eGameHudScriptContextType zContext )
	{
		foreach( GameHudScriptContext context in contexts )
		{
			if( context.Type == zContext )
				return context;
		}
		Debug.LogError( "No game hud script context of type: " + zContext );
		return null;
	}

	/// <summary>
	/// Returns all contexts of the type, or an empty list when there are none.
	/// </summary>
	private List<GameHudScriptContext> GetContexts( eGameHudScriptContextType zContext )
	{
		List<GameHudScriptContext> matchingContexts = new List<GameHudScriptContext>();
		foreach( GameHudScriptContext context in contexts )
		{
			if( context.Type == zContext )
				matchingContexts.Add( context );
		}
		return matchingContexts;
	}

	/// <summary>
	/// Backing events, exposed to listeners through the IListenableEvent properties above.
	/// </summary>
	SafeEvent onClearContextMenus = new SafeEvent();
	SafeEvent<eScriptedHudVisiblityState> onToggleMainHud = new SafeEvent<eScriptedHudVisiblityState>();
	SafeEvent<bool> onHudFree = new SafeEvent<bool>();
	SafeEvent<ScriptedDialogFinishedEvent> onScriptedDialogFinishedEvent = new SafeEvent<ScriptedDialogFinishedEvent>();
	/// <summary>
	/// Filled once by EnsureInitialised in GetComponentsInChildren order. That order decides which
	/// context GetContext returns when types repeat.
	/// </summary>
	List<GameHudScriptContext> contexts = new List<GameHudScriptContext>();
}
