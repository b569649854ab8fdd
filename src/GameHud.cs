/*
 * Acts as the in-game HUD hub: the game calls its Handle methods, which forward each event to
 * child components (context menus, script manager, effects, info display, skip-wave button, stats
 * displays). It also exposes its own SafeEvents, plus the context menu and script manager events,
 * for the game to listen to. Provider setters copy their value to every child that uses it.
 * EnsureFirstTimeSetup must have run before children are touched, and Initialise must precede
 * AdvanceTime, since autoskip only exists after it.
 */
using System.Collections;
using UnityEngine;

[RequireComponent( typeof( MenuPage ) )]
public class GameHud : MonoBehaviour, IGameHudInformationProvider
{
	SafeEvent<GamePauseEvent> onPause = new SafeEvent<GamePauseEvent>();
	public IListenableEvent<GamePauseEvent> OnPause { get { return onPause; } }

	SafeEvent onQuit = new SafeEvent();
	public IListenableEvent OnQuit { get { return onQuit; } }

	SafeEvent onRestart = new SafeEvent();
	public IListenableEvent OnRestart { get { return onRestart; } }

	SafeEvent onGamePreEnd = new SafeEvent();
	public IListenableEvent OnGamePreEnd { get { return onGamePreEnd; } }

	SafeEvent onGameEnd = new SafeEvent();
	public IListenableEvent OnGameEnd { get { return onGameEnd; } }

	SafeEvent<eGameSpeedType> onSpeedChange = new SafeEvent<eGameSpeedType>();
	public IListenableEvent<eGameSpeedType> OnSpeedChange { get { return onSpeedChange; } }

	SafeEvent<WaveSkipEvent> onWaveSkip = new SafeEvent<WaveSkipEvent>();
	public IListenableEvent<WaveSkipEvent> OnWaveSkip { get { return onWaveSkip; } }

	SafeEvent onDeleteSaveEvent = new SafeEvent();
	public IListenableEvent OnDeleteSaveEvent { get { return onDeleteSaveEvent; } }

	/// <summary>
	/// These pass the context menu manager's own events straight through, so reading them before
	/// EnsureFirstTimeSetup has found contextMenus throws a null reference.
	/// </summary>
	public IListenableEvent<TowerPurchaseEvent> OnTowerPurchaseRequest { get { return contextMenus.OnTowerPurchase; } }
	public IListenableEvent<TowerUpgradeEvent> OnTowerUpgradeRequest { get { return contextMenus.OnTowerUpgrade; } }
	public IListenableEvent<HubUpgradeEvent> OnHubUpgradeRequest { get { return contextMenus.OnHubUpgrade; } }
	public IListenableEvent<UserPortalPolicyEvent> OnUserPortalPolicyChangeRequest { get { return contextMenus.OnUserPortalPolicyChange; } }
	public IListenableEvent<UserPortalUpgradeEvent> OnUserPortalUpgradeRequest { get { return contextMenus.OnUserPortalUpgrade; } }
	public IListenableEvent<ScriptedDialogFinishedEvent> OnScriptedDialogFinishedEvent { get { return scriptManager.OnScriptedDialogFinishedEvent; } }

	/// <summary>
	/// Write-only provider setters: each copies the value into the children that read it, and none
	/// calls EnsureFirstTimeSetup, so setting one before setup dereferences null child fields.
	/// </summary>
	public IWorldCoordinateSystem WorldCoordinateSystem
	{
		set
		{
			contextMenus.WorldCoordinateSystem = value;
			scriptManager.WorldCoordinateSystem = value;
			effectsManager.WorldCoordinateSystem = value;
		}
	}

	public ITowerInformationProvider TowerInfo
	{
		set
		{
			contextMenus.TowerInfo = value;
			effectsManager.TowerInfo = value;
		}
	}

	public ITowerSocketInformationProvider SocketInfo
	{
		set
		{
			contextMenus.SocketInfo = value;
			scriptManager.SocketInfo = value;
			effectsManager.SocketInfo = value;
		}
	}

	public IHubInformationProvider HubInfo
	{
		set
		{
			contextMenus.HubInfo = value;
			scriptManager.HubInfo = value;
		}
	}

	public IPortalInformationProvider PortalInfo
	{
		set
		{
			contextMenus.PortalInfo = value;
			scriptManager.PortalInfo = value;
		}
	}

	public IScoreInformationProvider ScoreInfo
	{
		set 
		{
			contextMenus.ScoreInfo = value;
			infohud.ScoreInfo = value;
			effectsManager.ScoreInfo = value;
		}
	}

	public IInteractionPermissionInformationProvider InteractionPermissionInfo
	{
		set { contextMenus.InteractionPermissionInfo = value; }
	}

	public IScriptHudInformationProvider ScriptInfo { get { return scriptManager; } }

	/// <summary>
	/// Last state applied by HandleScriptedToggleHudVisibilityEvent; holds the enum's default value
	/// until the first toggle arrives.
	/// </summary>
	eScriptedHudVisiblityState hudVisibilityState;
	public eScriptedHudVisiblityState HudVisibilityState
	{
		get
		{
			return hudVisibilityState;
		}
		private set
		{
			hudVisibilityState = value;
		}
	}

	[SerializeField]
	GameObject hud;
	[SerializeField]
	GameObject fullHud; //Exists so that we don't have to keep points box OFF/ON while hud is OFF/ON
	
	[SerializeField]
	PauseButton pauseButton;

	MenuPage mainPage;
	GameInfoHud infohud;
	GameContextMenuManager contextMenus;
	GameHudScriptManager scriptManager;
	SkipWaveButton skipWaveButton;
	GameHudWaveEndStatsDisplay waveStatsDisplay;
	GameHudGameEndStatsDisplay gameStatsDisplay;
	GameHudEffectsManager effectsManager;
	GameHudAutoSkip autoskip;

	public ISelectionInfo SelectionInfoProvider { get { return selectioninfo; } }
	public SelectionInfo SelectionInfo { get { return selectioninfo; } 	}
	SelectionInfo selectioninfo = new SelectionInfo();

	public IGameSessionInformationProvider GameSessionInfo { get; set; }
	public IWaveTimeProvider WaveTime { get; set; }

	/// <summary>
	/// Guards EnsureFirstTimeSetup so lookup and wiring happen once, whichever of Start,
	/// UpdateDisplay, Initialise or Clear runs first.
	/// </summary>
	bool firstTimeSetup = false;
	/// <summary>
	/// Set by EndGame after the delayed end and reset by Initialise; while set, visibility toggles
	/// and achievement-popup pause clicks are ignored.
	/// </summary>
	bool endGame;

	void Start()
	{
		EnsureFirstTimeSetup();
	}

	/// <summary>
	/// The flag is set before any work, so a nested call during setup returns at once. The true
	/// argument to GetComponentsInChildren includes inactive children, so buttons on pages hidden
	/// at this moment are still wired.
	/// </summary>
	void EnsureFirstTimeSetup()
	{
		if ( firstTimeSetup )
			return;

		firstTimeSetup = true;

		mainPage = GetComponent<MenuPage>();

		var pauses = GetComponentsInChildren<PauseButton>( true );

		foreach ( var pause in pauses )
		{
			pause.Init( SendPauseEvent );
		}

		var restarts = GetComponentsInChildren<RestartButton>( true );

		foreach ( var restart in restarts )
		{
			restart.OnClicked.AddListener( Restart );
		}

		var quits = GetComponentsInChildren<QuitButton>( true );
		foreach ( var quit in quits )
		{
			quit.OnClicked.AddListener( Quit );
		}

		var speeds = GetComponentsInChildren<SpeedButton>( true );
		foreach ( var speed in speeds )
		{
			speed.OnClicked.AddListener( ChangeSpeed );
		}

		// Passing true applies the boot profile's AllowSpeedButtons to every speed button instead
		// of flipping them.
		ToggleSpeedButtons( true );

		// R is bound to ToggleSpeedButtons; Q and W turn CheatDeath on and off in the boot
		// profile.
		StaticCheatObject.RegisterForCheat<bool>( "ToggleSpeedButtons", ToggleSpeedButtons, KeyCode.R );
		StaticCheatObject.RegisterForCheat( "GodMode ON", TurnOnGodMode, KeyCode.Q );
		StaticCheatObject.RegisterForCheat( "GodMode OFF", TurnOffGodMode, KeyCode.W );

		waveStatsDisplay = gameObject.GetComponentInChildren<GameHudWaveEndStatsDisplay>( true );
		gameStatsDisplay = gameObject.GetComponentInChildren<GameHudGameEndStatsDisplay>( true );
		effectsManager = gameObject.GetComponentInChildren<GameHudEffectsManager>( true );

		infohud = gameObject.GetComponentInChildren<GameInfoHud>( true );
		contextMenus = gameObject.GetComponentInChildren<GameContextMenuManager>( true );
		scriptManager = gameObject.GetComponentInChildren<GameHudScriptManager>( true );

		scriptManager.GameHud = this;

		skipWaveButton = gameObject.GetComponentInChildren<SkipWaveButton>( true );

		// Skip requests from the button go through TryWaveSkip, which re-raises them as
		// OnWaveSkip.
		skipWaveButton.OnWaveSkip.AddListener( TryWaveSkip );
	}

	public void UpdateDisplay()
	{
		EnsureFirstTimeSetup();

		infohud.UpdateDisplay();
	}

	/// <summary>
	/// autoskip is only created in Initialise, so calling this before Initialise throws.
	/// </summary>
	public void AdvanceTime( float dt )
	{
		autoskip.AdvanceTime( dt );
		skipWaveButton.AdvanceTime( dt );
		waveStatsDisplay.UpdateTime( dt );
	}

	public void Initialise( int zLevelId )
	{
		EnsureFirstTimeSetup();
		hud.SetActive( true );
		endGame = false;

		// The level's wave count sizes the info display.
		LevelData levelData = DataLibrary.Instance.GetLevelData( zLevelId );

		mainPage.SwitchOn();
		// Setting the GAME page context matters: the tap handlers below ignore input unless the
		// page is one of the game pages.
		mainPage.FindAndSetContext( eMenuPageIdentity.GAME );

		infohud.Initialise( levelData.Waves.Length );
		skipWaveButton.Initialise();
		skipWaveButton.ActivateWithoutTime(); // initialize game default state to skip wave being available
		autoskip = new GameHudAutoSkip(); // needs to be created after skipWaveButton
		autoskip.OnSkip.AddListener( TryWaveSkip );
		autoskip.AllowInstaSkip();

		effectsManager.Initialise();

		contextMenus.CloseMenu();
	}

	/// <summary>
	/// Hides the HUD root and tears down scripted popups, listeners, context menus, the skip button
	/// and all effects.
	/// </summary>
	public void Clear()
	{
		EnsureFirstTimeSetup();
		hud.SetActive( false );
		scriptManager.CloseAll();

		RemoveAllEventListeners();
		contextMenus.Clear();

		skipWaveButton.Clear();
		skipWaveButton.Deactivate();

		effectsManager.Clear();
	}

	void RemoveAllEventListeners()
	{
		this.SuperRemoveAll();
	}

	/// <summary>
	/// Handed to every PauseButton through Init; raises OnPause tagged as coming from the HUD pause
	/// menu, then lets the script manager react to the same pause type.
	/// </summary>
	void SendPauseEvent(eGamePauseEventType zPauseType)
	{
		var pauseEvent = new GamePauseEvent(zPauseType, eGamePauseSource.HUD_PAUSE_MENU);
		onPause.Trigger(pauseEvent);
		scriptManager.Pause( zPauseType );
	}

	/// <summary>
	/// Raises OnRestart, then closes every HUD overlay: effects, context menu, scripted popups,
	/// both stats displays and the scroll hint.
	/// </summary>
	void Restart()
	{
		onRestart.Trigger();
		effectsManager.Clear();
		contextMenus.CloseMenu();
		scriptManager.CloseAll();
		waveStatsDisplay.Deactivate();
		gameStatsDisplay.Deactivate();
		ScrollHintPopup.Instance.ForceDeactivate();
	}

	/// <summary>
	/// Same teardown as Restart, but raises OnQuit.
	/// </summary>
	void Quit()
	{
		onQuit.Trigger();
		effectsManager.Clear();
		contextMenus.CloseMenu();
		scriptManager.CloseAll();
		waveStatsDisplay.Deactivate();
		gameStatsDisplay.Deactivate();
		ScrollHintPopup.Instance.ForceDeactivate();
	}

	void ChangeSpeed( eGameSpeedType zType )
	{
		onSpeedChange.Trigger( zType );
	}

	/// <summary>
	/// Skipped while this HUD's own object is inactive (activeSelf ignores parents); otherwise
	/// returns to the GAME page, raises OnDeleteSaveEvent and does the Restart teardown.
	/// </summary>
	public void HandleSaveDeleted()
	{
		if ( !gameObject.activeSelf )
			return;
		
		mainPage.FindAndSetContext( eMenuPageIdentity.GAME );
		onDeleteSaveEvent.Trigger();
		effectsManager.Clear();
		contextMenus.CloseMenu();
		scriptManager.CloseAll();
		waveStatsDisplay.Deactivate();
		gameStatsDisplay.Deactivate();
		ScrollHintPopup.Instance.ForceDeactivate();
	}

	#region Event Handling
	/// <summary>
	/// Context menus open only while the page is GAME, GAME_NO_HUD or GAME_WAVE_END; on fail,
	/// results or any other page the tap is dropped and the selection is left unchanged.
	/// </summary>
	public void HandleContextOpenRequestEvent( GameContextMenuEvent zEvent )
	{
		switch ( mainPage.CurrentPageContext.PageIdentity )
		{
			case eMenuPageIdentity.GAME:
			case eMenuPageIdentity.GAME_NO_HUD:
			case eMenuPageIdentity.GAME_WAVE_END:
				break;

			default:
				return;
		}

		contextMenus.ActivateContextMenu( zEvent );
		// Need to set Selection as we can't set the info from activation of the context menu in the contextMenus previously. ;(
		selectioninfo.HandleEntityTapEvent(zEvent.entityUid);
	}

	/// <summary>
	/// Same page gate as context opening; a background tap on a game page closes the menu and
	/// clears the selection.
	/// </summary>
	public void HandleBackgroundTap()
	{
		switch ( mainPage.CurrentPageContext.PageIdentity )
		{
			case eMenuPageIdentity.GAME:
			case eMenuPageIdentity.GAME_NO_HUD:
			case eMenuPageIdentity.GAME_WAVE_END:
				break;

			default:
				return;
		}
		contextMenus.CloseMenu();
		selectioninfo.SelectNothing();
	}

	public void HandlePreWaveDataShareEvent(PreWaveDataShareEvent zEvent)
	{
		contextMenus.HandlePreWaveDataShareEvent( zEvent );
	}

	/// <summary>
	/// Unlike the tap handlers, this closes the menu and clears the selection on any page.
	/// </summary>
	public void HandleContextMenuShouldCloseEvent()
	{
		contextMenus.CloseMenu();
		selectioninfo.SelectNothing();
	}

	/// <summary>
	/// Besides closing the menu, this hides all hints and the skip-wave button before the script
	/// manager handles the event.
	/// </summary>
	public void HandleScriptedClearHudSelectionEvent( ScriptedClearHudSelectionEvent zEvent )
	{
		scriptManager.DeactivateAllHints();
		skipWaveButton.Deactivate();
		contextMenus.CloseMenu();
		scriptManager.HandleScriptedClearHudSelectionEvent( zEvent );
		selectioninfo.SelectNothing();
	}

	/// <summary>
	/// Ignored once endGame is set. Any change first drops hints and the open context menu.
	/// </summary>
	public void HandleScriptedToggleHudVisibilityEvent( ScriptedToggleHudVisibilityEvent zEvent )
	{
		if ( endGame )
			return;

		scriptManager.DeactivateAllHints();
		contextMenus.CloseMenu();

		switch ( zEvent.newState )
		{
			// NO_HUD hides the whole HUD root and stops currency effects.
			case eScriptedHudVisiblityState.NO_HUD:
				hud.SetActive( false );
				effectsManager.PreventHudEffects();
				ScrollHintPopup.Instance.ForceDeactivate();
				break;
			// FULL_HUD shows both the root and the points area, re-enables currency effects and
			// passes the current wave time to the skip button.
			case eScriptedHudVisiblityState.FULL_HUD:					
				hud.SetActive( true );
				fullHud.SetActive( true );
				effectsManager.ShowHudEffects();
				skipWaveButton.ShowFullHud( WaveTime.CurrentWaveTime );
				ScrollHintPopup.Instance.Activate();
				break;
			// PAUSE_ONLY_HUD keeps the root but hides fullHud, so only what lies outside fullHud
			// stays visible.
			case eScriptedHudVisiblityState.PAUSE_ONLY_HUD:
				hud.SetActive( true );
				fullHud.SetActive( false );
				effectsManager.PreventHudEffects();
				ScrollHintPopup.Instance.ForceDeactivate();
				break;
		}
		// Stored and forwarded even when no case matched, in which case no object was shown or
		// hidden.
		HudVisibilityState = zEvent.newState;
		autoskip.HandleHudVisibility( zEvent );
		scriptManager.HandleScriptedToggleHudvisibilityEvent( zEvent );
		selectioninfo.SelectNothing();
	}

	/// <summary>
	/// True in the FULL_HUD state; false after NO_HUD (root off) or PAUSE_ONLY_HUD (fullHud off).
	/// </summary>
	public bool canActivateScrollHint()
	{
		return fullHud.activeSelf && hud.activeSelf;
	}

	/// <summary>
	/// The skip button is told about the dialog as well as the script manager.
	/// </summary>
	public void HandleScriptedDialogueEvent( ScriptedDialogueEvent zEvent )
	{
		contextMenus.CloseMenu();
		scriptManager.DeactivateAllHints();
		skipWaveButton.HandleScriptedDialogEvent( zEvent );
		scriptManager.HandleScriptedDialogueEvent( zEvent );
		selectioninfo.SelectNothing();
	}

	public void HandleScriptedToggleHudOverlayEvent( ScriptedToggleHudOverlayEvent zEvent )
	{
		contextMenus.CloseMenu();
		scriptManager.DeactivateAllHints();
		scriptManager.HandleScriptedToggleHudOverlayEvent( zEvent );
		selectioninfo.SelectNothing();
	}

	/// <summary>
	/// Current hints are cleared before the script manager shows the new one.
	/// </summary>
	public void HandleScriptHintEvent( ScriptHintEvent zEvent )
	{
		scriptManager.DeactivateAllHints();
		scriptManager.HandleScriptHintEvent( zEvent );
	}

	/// <summary>
	/// The skip button is hidden once a wave has started.
	/// </summary>
	public void HandleWaveStartEvent( WaveStartedEvent zEvent )
	{
		skipWaveButton.Deactivate();
		infohud.HandleWaveStartEvent( zEvent );
	}

	public void HandleWaveSpawnEvent( WaveSpawnEvent zEvent )
	{
	}

	/// <summary>
	/// Returns on the last wave, so no wave-end stats or autoskip handling happen for it.
	/// </summary>
	public void HandleWaveResolvedEvent( WaveResolvedEvent zEvent )
	{
		if ( zEvent.IsLastWave )
			return;

		autoskip.HandleWaveResolve( zEvent );

		waveStatsDisplay.Activate( GameSessionInfo.GetCurrentWaveReport() );
		// Added on each non-final resolved wave; ResumeFromEndOfWave removes it again, so one
		// Continue press resumes once.
		waveStatsDisplay.OnContinue.AddListener( ResumeFromEndOfWave );
	}

	/// <summary>
	/// OnGamePreEnd fires at once; EndGame runs END_LEVEL_DELAY seconds later through a coroutine
	/// whose WaitForSeconds counts scaled game time.
	/// </summary>
	public void HandleGameEndEvent( GameEndEvent zEvent )
	{
		StartCoroutine(SoonEndGame(zEvent));

		onGamePreEnd.Trigger();
	}

	/// <summary>
	/// After switching to GAME_FAIL, taps and context requests are ignored, because that page is
	/// not in the tap handlers' lists.
	/// </summary>
	public void HandleGameOverEvent( GameOverEvent zEvent )
	{
		scriptManager.DeactivateAllHints();
		skipWaveButton.Deactivate();
		contextMenus.CloseMenu();
		mainPage.FindAndSetContext( eMenuPageIdentity.GAME_FAIL );
	}

	public void HandlePointsEarnedEvent( PointEarnedEvent zEvent )
	{
		effectsManager.HandlePointsEarnedEvent( zEvent );
	}

	public void HandleTowerPurchasedEvent( TowerPurchaseEvent zEvent )
	{
		effectsManager.HandleTowerPurchaseEvent( zEvent );
	}

	public void HandleTowerUpgradeEvent( TowerUpgradeEvent zEvent )
	{
		effectsManager.HandleTowerUpgradeEvent( zEvent );
	}

	public void HandleInfectionGainedEvent( ThreatInfectingHubEvent zEvent ) 
	{
		effectsManager.HandleInfectionGainedEvent();
	}

	/// <summary>
	/// Calls the same handler as a gain; that handler reads the current hub infection, so the
	/// effect shows the present level either way.
	/// </summary>
	public void HandleInfectionDecreaseEvent( ThreatStoppedInfectingHubEvent zEvent ) 
	{
		effectsManager.HandleInfectionGainedEvent();
	}

	public void HandleCurrencyChangedEvent( CurrencyChangedEvent zEvent )
	{
		contextMenus.HandleCurrencyChangedEvent( zEvent );
	}

	/// <summary>
	/// Scrolling the world moves anchored menus and script markers, so both refresh their screen
	/// positions.
	/// </summary>
	public void HandleWorldMovement( eScrollInteractionType zEvent )
	{
		contextMenus.RefreshPosition();
		scriptManager.RefreshPosition();

	}

	public Vector2 GetTowerBuildButtonPos( eTowerType zType )
	{	
		return contextMenus.GetTowerBuildButtonPos( zType );
	}

	public Vector2 GetTowerUpgradeButtonPos( eTowerUpgradeType zTowerUpgradeType )
	{
		return contextMenus.GetTowerUpgradeButtonPos( zTowerUpgradeType );
	}

	public Vector2 GetIsePolicyButtonPos( eIsePolicySubType zPolicyType )
	{
		return contextMenus.GetIsePolicyButtonPos( zPolicyType );
	}

	public Vector2 GetUserPortalUpgradeButtonPos( eUserPortalUpgradeType zUpgradeType )
	{
		return contextMenus.GetUserPortalUpgradeButtonPos( zUpgradeType );
	}

	public Vector2 GetHubUpgradeButtonPos( eHubUpgradeType zUpgradeType )
	{
		return contextMenus.GetHubUpgradeButtonPos( zUpgradeType );
	}
	#endregion

	/// <summary>
	/// A negative wave time means time left before the next wave: for example, -4.5 activates the
	/// skip button with 4.5 seconds, while zero or more leaves it off.
	/// </summary>
	void ResumeFromEndOfWave()
	{
		mainPage.FindAndSetContext( eMenuPageIdentity.GAME );
		waveStatsDisplay.OnContinue.RemoveListener( ResumeFromEndOfWave );

		if ( WaveTime.CurrentWaveTime < 0 )
			skipWaveButton.ActivateWithTime( Mathf.Abs( WaveTime.CurrentWaveTime ) );
	}

	/// <summary>
	/// Shared by the skip button and autoskip; both just re-raise the request as OnWaveSkip.
	/// </summary>
	void TryWaveSkip( WaveSkipEvent zEvent )
	{
		onWaveSkip.Trigger(zEvent);
	}

	public void HandleWaveSkipEvent( WaveSkipEvent zEvent )
	{
		// Do nothing here.
	}

	/// <summary>
	/// Simulates a click on the serialized pause button, which pauses only if that button's pause
	/// flag is set.
	/// </summary>
	public void HandleAchievementPopupClicked()
	{
		if ( endGame )
		{
			return;
		}
		pauseButton.PretendButtonClick();
	}

	IEnumerator SoonEndGame(GameEndEvent zEvent)
	{
		yield return (new WaitForSeconds(GameConstants.END_LEVEL_DELAY));
		EndGame(zEvent);
	}

	/// <summary>
	/// Tutorial levels skip the results page and raise OnQuit directly; other levels show the game
	/// report on GAME_RESULTS. OnGameEnd fires before endGame is set.
	/// </summary>
	void EndGame( GameEndEvent zEvent )
	{
		onGameEnd.Trigger();
		endGame = true;

		if ( zEvent.IsTutorialLevel )
		{
			onQuit.Trigger();
		}
		else
		{
			gameStatsDisplay.Activate( GameSessionInfo.GetGameReport() );
			mainPage.FindAndSetContext( eMenuPageIdentity.GAME_RESULTS );
		}

		effectsManager.Clear();
	}

	/// <summary>
	/// With true, every speed button takes the boot profile's AllowSpeedButtons value; with false,
	/// each button flips its own active state, so buttons that differ stay different.
	/// </summary>
	void ToggleSpeedButtons(bool forceFromBootProfile = false)
	{
		var speeds = GetComponentsInChildren<SpeedButton>( true );
		foreach ( var speed in speeds )
		{
			if ( forceFromBootProfile ) 
			{
				speed.gameObject.SetActive( BootProfile.Prefab.AllowSpeedButtons );
			} 
			else 
			{
				speed.gameObject.SetActive( !speed.gameObject.activeSelf );
			}
		}
	}

	void TurnOnGodMode()
	{
		BootProfile.Prefab.CheatDeath = true;
	}

	void TurnOffGodMode()
	{
		BootProfile.Prefab.CheatDeath = false;
	}
}
