/*
 * Runs one level session as a small state machine. Awake initialises once: it finds the world and
 * HUD under this object, adds a GameSpeed if one is missing, and clears. SetUp builds the
 * per-session systems (session, both timers, input processor) and starts a fade-in whose callback,
 * StartGame, wires the event graph between them and enters PLAYING. Update dispatches on
 * currentState and advances timers by frame time scaled by the speed multiplier. World and HUD
 * persist and are only cleared, while the per-session systems are destroyed in Clear and rebuilt
 * in SetUp. The game stays PAUSED while any pause source remains registered.
 */
using System.Collections.Generic;

using UnityEngine;

public class Game : MonoBehaviour
{
	/// <summary>
	/// Enum to describe the current state of the game
	/// </summary>
	enum eState
	{
		NOT_INITIALISED,
		READY_TO_PLAY,
		PLAYING,
		PAUSED,
		FINISHED_PLAYING,
		CLEARED,
		PRE_END
	}
	
	/// <summary>
	/// Defaults to NOT_INITIALISED, the enum's first member, which is what lets EnsureInitialised
	/// run Initialise exactly once whether Awake or SetUp gets there first.
	/// </summary>
	eState currentState;
	
	/// <summary>
	/// References to all the managed game objects and systems
	/// </summary>
	GameWorld gameWorld;
	/// <summary>
	/// Found among this object's children and kept across sessions; Clear resets them in place
	/// rather than replacing them.
	/// </summary>
	GameHud gameHud;
	/// <summary>
	/// Per-session systems: created in SetUp, destroyed and set to null in
	/// DestroyPerSessionSystems, so they are null between Clear and the next SetUp.
	/// </summary>
	GameInputProcessor gameInputProcessor;
	GameSession gameSession;
	GameTimer gameTimer;
	AnimationTimer animationTimer;
	
	/// <summary>
	/// Kept so restart and save-deletion can call SetUp again with the same object.
	/// </summary>
	GameSetup gameSetup;
    /// <summary>
    /// Its SpeedMultiplier scales every Time.deltaTime handed to the timers and the HUD.
    /// </summary>
    GameSpeed gameSpeed;

	/// <summary>Transitions used when changin states</summary>
	[SerializeField] MenuTransition fadeOutTransition;
	/// <summary>
	/// SetUp deactivates the fade-out and starts the fade-in; quitting does the reverse.
	/// </summary>
	[SerializeField] MenuTransition fadeInTransition;

    /// <summary>
    /// Written only by pause transitions, and read by Update while PLAYING.
    /// </summary>
    private eState previousState;

	/// <summary>
	/// Kept free of duplicates by AddPauseSource, so it acts as a set; the game is paused while it
	/// is non-empty.
	/// </summary>
	List<eGamePauseSource> pauseSources = new List<eGamePauseSource>();

    void Awake()
    {
        // SetUp calls the same guard, so whichever runs first initialises and the other does
        // nothing.
        EnsureInitialised();
    }

    private void Initialise()
    {
		// World and HUD must be located before gameWorld.Initialise, or the next line has nothing
		// to call.
		EnsureSceneSystemsFound();

		gameWorld.Initialise();

        gameSpeed = GetComponent<GameSpeed>();
        if (gameSpeed == null)
        {
            gameSpeed = gameObject.AddComponent<GameSpeed>();
        }
		
		// Clear leaves the state CLEARED, so later EnsureInitialised calls skip Initialise, and
		// the first SetUp's EnsureCleared is a no-op.
		Clear();
	}

    /// <summary>
    /// Called to setup the game for a new session
    /// </summary>
    /// <param name="zGameSetup"></param>
	public void SetUp(GameSetup zGameSetup)
	{
		gameSetup = zGameSetup;
		
		// Covers a SetUp that arrives before Awake has run.
		EnsureInitialised();		
		// Tears down any previous session. The restart and save-deleted handlers call Clear first,
		// so here it is a no-op for them.
		EnsureCleared();
		
		gameWorld.SetLevel(zGameSetup.LevelId);

		//Per-session systems
		gameSession = new GameSession( zGameSetup.LevelId );
		// The script executor reads the HUD and world through these providers, so they are
		// attached before anything can run a script.
		gameSession.ScriptExecutor.SelectionInfo = gameHud.SelectionInfoProvider;
		gameSession.ScriptExecutor.TowerInfo = gameWorld.TowerInformationProvider;
		gameSession.ScriptExecutor.SocketInfo = gameWorld.TowerSocketInformationProvider;
		gameSession.ScriptExecutor.HubInfo = gameWorld.HubInformationProvider;
		gameSession.ScriptExecutor.UserPortalInfo = gameWorld.UserPortalInformationProvider;
		
		gameTimer = new GameTimer();
		animationTimer = new AnimationTimer();
		
		// Both run before each variable-time tick in the order added: the depth manager first,
		// then the world's entity depths.
		animationTimer.OnPreVariableTimeTick.AddListener( GameWorldDepthManager.HandlePreVariableUpdate );
		animationTimer.OnPreVariableTimeTick.AddListener( gameWorld.DoUpdateEntitiesDepths );
		
		// While PLAYING, only gameTimer is advanced directly; before play, PreGameUpdate advances
		// animationTimer on its own.
		gameTimer.AnimationTimer = animationTimer;
		
		gameInputProcessor = new GameInputProcessor( zGameSetup.LevelId );
		// The session and the scroll hint popup both query the same permission provider from the
		// new input processor.
		gameSession.InteractionPermissionInfo = gameInputProcessor.InteractionPermissionInformationProvider;

        SingletonMonoBehaviour<ScrollHintPopup>.Instance.InteractionPermissionInfo = gameInputProcessor.InteractionPermissionInformationProvider;

        //Start the level.
        gameHud.Clear();
		
		// These HUD events move the state machine into PRE_END and FINISHED_PLAYING.
		gameHud.OnGamePreEnd.AddListener( HandleHudGamePreEnd );
		gameHud.OnGameEnd.AddListener( HandleHudGameEnd );
		
		fadeOutTransition.Deactivate();
		// StartGame runs when the fade-in completes. Until then the game sits in READY_TO_PLAY,
		// with only animations advancing.
		fadeInTransition.StartTransition( StartGame );
		
		currentState = eState.READY_TO_PLAY;
    }

    /// <summary>
    /// Called to clear any remaining resources (called before SetUp in order to restart)
    /// </summary>
	public void Clear()
	{
        // Runs on every Clear, including the one inside Initialise before any level has been
        // played.
        SingletonMonoBehaviour<AnalyticsLogic>.Instance.HandleLevelEnd();
        
		// The persistent world and HUD are reset first; the per-session objects are then
		// destroyed.
		ClearPersistentSystems();
		DestroyPerSessionSystems();
		
		// Pause sources must not leak into the next session, where they would keep it paused.
		ClearPauseSources();

		SingletonMonoBehaviour<SoundManager>.Instance.Stop();
        // Runs after the session objects are released, so assets referenced only by them can be
        // unloaded.
        Resources.UnloadUnusedAssets();
		
		// Overrides any PLAYING state that ClearPauseSources may have set just above.
		currentState = eState.CLEARED;
	}
	
	private void StartGame()
	{
		// HUD setup waits until the fade-in completes, using the level stored by SetUp.
		gameHud.Initialise( gameSetup.LevelId );
		gameHud.WorldCoordinateSystem = gameWorld; //I'm so sorry. I don't know what I'm doing.
		
		gameHud.TowerInfo = gameWorld.TowerInformationProvider;
		gameHud.SocketInfo = gameWorld.TowerSocketInformationProvider;
		gameHud.HubInfo = gameWorld.HubInformationProvider;
		gameHud.PortalInfo = gameWorld.UserPortalInformationProvider;
		gameHud.InteractionPermissionInfo = gameInputProcessor.InteractionPermissionInformationProvider;
		gameHud.WaveTime = gameSession.ScheduleExecutor;
		gameHud.ScoreInfo = gameSession.ScoreInformationProvider;
        // Added on every StartGame, so the HUD hears save deletion from the options screen.
        Options.OnDeleteSave.AddListener(gameHud.HandleSaveDeleted);

		// Wiring happens before DoGameStart, so events raised as the session starts already have
		// listeners.
		SetUpGamePerSessionSystemRelationships();
		
		// PLAYING is set before DoGameStart because AddPauseSource ignores pauses in any other
		// state; a scripted pause at start would otherwise be dropped.
		currentState = eState.PLAYING;
        gameSession.DoGameStart();
		
		if(gameHud.canActivateScrollHint())
        {
            SingletonMonoBehaviour<ScrollHintPopup>.Instance.Activate();
        }
        
        //Rebuild all draw calls manually
        GamePanel.RebuildAllDrawCalls();

        SingletonMonoBehaviour<AnalyticsLogic>.Instance.HandleLevelStart(gameSetup);
    }

    void Update()
    {
        // NOT_INITIALISED and CLEARED fall to the default branch and do nothing.
        switch (currentState)
        {
            case eState.READY_TO_PLAY:
                PreGameUpdate();
                break;

            case eState.PLAYING:
                GameUpdate();
                // Nothing but a pause transition rewrites previousState. After an unpause, this
                // runs on every PLAYING frame until the next pause.
                if (previousState == eState.PAUSED)
                {
                    SingletonMonoBehaviour<SoundManager>.Instance.CompleteUnPause(false);
                }
                break;

            case eState.PAUSED:
                //the world animations should only stop when playing is paused from the pause menu
                bool playWorldAnimations = !pauseSources.Contains( eGamePauseSource.HUD_PAUSE_MENU );
                // With sources [HUD_PAUSE_MENU] the flag is false and world animations stop; a
                // pause from any other source alone keeps them playing.
                gameWorld.DoPausedGameUpdate( playWorldAnimations );
                
                gameSession.DoPausedGameUpdate();

                // Called on every paused frame, not only on entry.
                SingletonMonoBehaviour<SoundManager>.Instance.CompletePause(false);
                break;

            case eState.FINISHED_PLAYING:
                PostGameUpdate();
                break;
			
			case eState.PRE_END:
				// PRE_END keeps game time running but skips the HUD's time and display updates.
				HudPreEndUpdate();
				break;

            default:
                break;
        }
    }

    private void GameUpdate()
    {
        //Freeze the timers, update the system
        
        BeginSample("GameUpdate_fixedTime");
        // Example: deltaTime 0.016 and multiplier 2 give 0.032 seconds. The same scaled value goes
        // to the HUD, so both stay in step.
        gameTimer.AdvanceTime(Time.deltaTime * gameSpeed.SpeedMultiplier);
        EndSample();
		BeginSample("GameUpdate_hud");
        gameHud.AdvanceTime(Time.deltaTime * gameSpeed.SpeedMultiplier);
		EndSample();
        
		BeginSample("GameUpdate_display");
        // Runs after both advances, so the display reflects this frame's simulation.
        gameHud.UpdateDisplay();
		EndSample();
    }
	
	private void PreGameUpdate()
	{
		// Before play only animations move; game time stays frozen.
		animationTimer.AdvanceTime(Time.deltaTime * gameSpeed.SpeedMultiplier);
	}
	
	private void PostGameUpdate()
	{
	}
	
	private void HudPreEndUpdate()
	{
		gameTimer.AdvanceTime( Time.deltaTime * gameSpeed.SpeedMultiplier );
	}

    #region Game Event Handlers
    private void HandleGamePauseEvent( GamePauseEvent zPauseEvent )
    {
        // Both HUD pauses and scripted session pauses arrive here, each carrying its own source
        // flag.
        switch (zPauseEvent.Type)
        {
			case eGamePauseEventType.PAUSE:
				AddPauseSource( zPauseEvent.PauseSourceFlag );
				break;
			
			case eGamePauseEventType.UNPAUSE:
				RemovePauseSource( zPauseEvent.PauseSourceFlag );
				break;
			
			default:
				UnityEngine.Debug.LogError( "Unrecognised pause event type " );
				break;
        }
    }
	
	private void HandleGameQuitEvent()
	{
        SingletonMonoBehaviour<AnalyticsLogic>.Instance.HandleGameQuitEvent();
        
		// Stops the fade-in, then starts the fade-out with ReturnToFrontend as its completion
		// callback.
		fadeInTransition.Deactivate();
		fadeOutTransition.StartTransition( ReturnToFrontend );
	}
	
	private void ReturnToFrontend()
	{
		EnsureCleared(); //sorry.		
		// The HUD persists across levels, so scripted black bars and reduced HUD visibility are
		// reset here.
		ClearLastingLevelPermissions();
		
		FrontendSetup setup = new FrontendSetup();
		setup.InitialTopLevelPage = eMenuPageIdentity.MAP_SCREEN;
		
		// The frontend opens on the map screen.
		SingletonMonoBehaviour<Overlord>.Instance.SwitchToFrontend(setup, false);
	}
  
    private void HandleSaveDeletedEvent()
    {
        UnityDebugLog.Log("Handle save deleted", null);
        SingletonMonoBehaviour<AnalyticsLogic>.Instance.HandleSaveDeletedEvent();
        // Clear resets the state to CLEARED, so SetUp's own EnsureCleared does not clear a second
        // time.
        Clear();
        //start the tutorial

        //I'm sorry.
        gameSetup.LevelId = GameConstants.TUTORIAL_LEVEL_INDEX;
        SetUp(gameSetup);
        // Background audio is set after SetUp, for the level now stored in gameSetup.
        SingletonMonoBehaviour<SoundManager>.Instance.SetLevelBackgroundAudio(gameSetup.LevelId);
    }
    
    private void ReturnToTutorial()
    {
        GameSetup tutorialSetup = new GameSetup();
        tutorialSetup.LevelId = GameConstants.TUTORIAL_LEVEL_INDEX;

        SingletonMonoBehaviour<Overlord>.Instance.SwitchGameLevel(tutorialSetup);
    }

    private void HandleGameRestartEvent()
    {
        SingletonMonoBehaviour<AnalyticsLogic>.Instance.HandleGameRestartEvent();
        
        //Restart exactly the same level
        Clear();
        // Reuses the stored setup, so the level id is unchanged.
        SetUp(gameSetup);
        SingletonMonoBehaviour<SoundManager>.Instance.SetLevelBackgroundAudio(gameSetup.LevelId);
    }

    private void HandleGameSpeedChange(eGameSpeedType zType)
    {
        // Speed types other than these two are ignored.
        switch (zType)
        {
            case eGameSpeedType.NORMAL:
                gameSpeed.Normalise();
                break;

            case eGameSpeedType.SPEED_UP:
                gameSpeed.SpeedUp();
                break;
        }
    }

    private void HandleTimeSkipEvent( TimeSkipEvent zEvent )
    {
    }

    private void HandleGameEndEvent(GameEndEvent zEvent)
    {
        // Saving is re-enabled here, because a wave start may have blocked it.
        Player.CanSave = true;
        
        // In FINISHED_PLAYING, Update calls only the empty PostGameUpdate, so no timer advances
        // any further.
        currentState = eState.FINISHED_PLAYING;

        PlayerProgressData progressData = Player.Data.progress;

        GameSessionStatsWaveReport gameReport = gameSession.GetGameReport();
        
        SingletonMonoBehaviour<AnalyticsLogic>.Instance.HandleLevelCompleteEvent(gameReport);
        
        // The score is stored under the session's level id with the report's star rating.
        progressData.RecordLevelScore( gameSession.CurrentLevelId, gameReport.starRating);
        SingletonMonoBehaviour<PlayerGameStats>.Instance.RecordHighestNumOfUpgradedTowersInLevel(gameReport.advancedTowersUpgraded);
        SingletonMonoBehaviour<SoundManager>.Instance.LevelFinished();
		
        // The clip name is built from the star rating; a rating of 3 gives "levelEnd_3".
        SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("levelEnd_" + gameSession.GetGameReport().starRating.ToString(), string.Empty, 1f);
    }

    private void HandleGameOverEvent(GameOverEvent zEvent)
    {
        // Unlike game end, game over records no level score.
        SingletonMonoBehaviour<AnalyticsLogic>.Instance.HandleGameOverEvent(zEvent);
        
        Player.CanSave = true;
        currentState = eState.FINISHED_PLAYING;
        SingletonMonoBehaviour<SoundManager>.Instance.LevelFinished();
		
		SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShotWithBackgroundStop("gameOver", string.Empty);
    }
    
    private void HandleAchievementPopupClicked( int zAchievementId )
    {
        SingletonMonoBehaviour<SharedOverlay>.Instance.ShowPopup( eMenuPageIdentity.PROFILE_SCREEN );
    }

    private void UpdateGamePanel()
    {
        GamePanel.RebuildAllDrawCalls();
    }
    
    private void HandleWaveStartEvent(WaveStartedEvent zEvent)
    {
        // Saving is blocked from wave start until the wave resolves.
        Player.CanSave = false;
        SingletonMonoBehaviour<AnalyticsLogic>.Instance.HandleWaveStartEvent(zEvent);
    }
	
	private void HandleWaveResolvedEvent( WaveResolvedEvent zEvent )
	{
        Player.CanSave = true;
        SingletonMonoBehaviour<AnalyticsLogic>.Instance.HandleWaveEndEvent(zEvent);
	}
	
	private void HandleHudGamePreEnd()
	{
		currentState = eState.PRE_END;
	}
	
	private void HandleHudGameEnd()
	{
		currentState = eState.FINISHED_PLAYING;
	}
	
	
    #endregion
    #region Event Hookups
    /// <summary>
    /// Runs once per StartGame, against freshly created per-session objects. Of these
    /// subscriptions, only the AchievementManager one is removed explicitly, in
    /// DestroyPerSessionSystems.
    /// </summary>
    private void SetUpGamePerSessionSystemRelationships()
    {
        //Hud
        gameHud.OnPause.AddListener( HandleGamePauseEvent );
		gameHud.OnQuit.AddListener( HandleGameQuitEvent );
		gameHud.OnRestart.AddListener( HandleGameRestartEvent );
        gameHud.OnSpeedChange.AddListener( HandleGameSpeedChange );
        gameHud.OnDeleteSaveEvent.AddListener(HandleSaveDeletedEvent);
        
        //World
        gameWorld.RegisterAnimationUpdate(animationTimer);
        
        animationTimer.OnPanelUpdateTickEvent.AddListener( UpdateGamePanel );

		//GameTimer to GameSession and GameWorld
		gameTimer.OnFixedTimeTick.AddListener( gameSession.DoGameUpdate );
		gameTimer.OnFixedTimeTick.AddListener( gameWorld.DoGameFixedUpdate );

		gameTimer.OnPostFixedTimeTick.AddListener( gameWorld.DoGamePostFixedUpdate );

        //Wave Spawning
        gameSession.OnWaveSpawn.AddListener(gameWorld.HandleWaveSpawnEvent);
		gameSession.OnScriptedGamePause.AddListener( HandleGamePauseEvent );
		gameSession.OnScriptedToggleInteractionPermission.AddListener( gameInputProcessor.HandleToggleInteractionPermissionEvent );
		
		gameSession.ScheduleExecutor.OnWaveStarted.AddListener( HandleWaveStartEvent );
		gameSession.ScheduleExecutor.OnWaveResolvedEvent.AddListener( HandleWaveResolvedEvent );
		
		gameSession.OnScriptedClearHudSelection.AddListener( gameHud.HandleScriptedClearHudSelectionEvent );
		gameSession.OnScriptedDialogue.AddListener( gameHud.HandleScriptedDialogueEvent );
		gameSession.OnScriptedToggleHudOverlay.AddListener( gameHud.HandleScriptedToggleHudOverlayEvent );
		gameSession.OnScriptedToggleHudVisibility.AddListener( gameHud.HandleScriptedToggleHudVisibilityEvent );
		gameSession.OnScriptHintEvent.AddListener( gameHud.HandleScriptHintEvent );
		gameSession.OnScriptedScrollPoint.AddListener( gameWorld.HandleScriptedScrollPoint );
		
		gameInputProcessor.OnHudContextShouldClear.AddListener( gameHud.HandleContextMenuShouldCloseEvent );
		
		gameInputProcessor.OnScriptedDialogFinishedEvent.AddListener( gameSession.ScriptExecutor.HandleScriptedDialogFinishedEvent );
		gameHud.OnScriptedDialogFinishedEvent.AddListener( gameInputProcessor.HandleScriptedDialogFinishedEvent );
		
		//World to input processor and then to the session
		gameWorld.OnWorldPressed.AddListener( gameInputProcessor.HandleWorldPressedEvent );
		gameWorld.OnWorldMultipleInputEvent.AddListener( gameInputProcessor.HandleWorldMultipleInputEvent );
		
		gameInputProcessor.OnWorldDragStart.AddListener( gameWorld.HandleWorldStartDragEvent );
        gameInputProcessor.OnWorldZoomStart.AddListener( gameWorld.HandleWorldStartZoomEvent );
		
		//Towers
		gameInputProcessor.OnTowerPurchaseRequest.AddListener( gameWorld.HandleTowerPurchaseRequest );
		
		gameWorld.OnTowerPurchaseRequest.AddListener( gameSession.HandleTowerPurchaseRequest );
		gameSession.OnTowerPurchaseSucceeded.AddListener( gameWorld.HandleTowerPurchaseSucceeded );
        gameSession.OnTowerPurchaseSucceeded.AddListener( gameHud.HandleTowerPurchasedEvent );
		
		gameInputProcessor.OnTowerPurchaseRequest.AddListener( gameSession.ScriptExecutor.HandleTowerPurchaseEvent );
		
		// Upgrades go straight from the input processor to the session, without passing through
		// the world.
		gameInputProcessor.OnTowerUpgradeRequest.AddListener( gameSession.HandleTowerUpgradeRequest );
        
		gameSession.OnTowerUpgradeSucceeded.AddListener( gameWorld.HandleTowerUpgradeSucceeded );
        gameSession.OnTowerUpgradeSucceeded.AddListener( gameHud.HandleTowerUpgradeEvent );
		
		gameInputProcessor.OnTowerUpgradeRequest.AddListener( gameSession.ScriptExecutor.HandleTowerUpgradeEvent );
		
        //Hub
        gameInputProcessor.OnHubUpgradeRequest.AddListener(gameSession.HandleHubUpgradeRequest);
        gameSession.OnHubUpgradeSucceeded.AddListener(gameWorld.HandleHubUpgradeSucceeded);
        
        //UserPortal
		gameInputProcessor.OnUserPortalPolicyChangeRequest.AddListener( gameSession.HandleUserPortalPolicyChangeRequest );
		gameSession.OnUserPortalPolicyChangeSucceeded.AddListener( gameWorld.HandleUserPortalPolicyChangeSucceeded );
		
		gameInputProcessor.OnUserPortalPolicyChangeRequest.AddListener( gameSession.ScriptExecutor.HandleUserPortalPolicyChangeEvent );
		
		//Pre-Wave
		gameSession.OnPreWaveDataShare.AddListener( gameHud.HandlePreWaveDataShareEvent );
		gameSession.OnPreWaveDataShare.AddListener( gameWorld.HandlePreWaveDataShareEvent );
		
		//NEW UPGRADE
		gameInputProcessor.OnUserPortalUpgradeRequest.AddListener( gameSession.HandleUserPortalUpgradeRequest );
		gameSession.OnUserPortalUpgradeSucceeded.AddListener( gameWorld.HandleUserPortalUpgradeSucceeded );
		
		gameInputProcessor.OnUserPortalUpgradeRequest.AddListener( gameSession.ScriptExecutor.HandleUserPortalUpgradeEvent );
		
		
		//The game session and GameWorld share an awful lot
		gameSession.ThreatInformationProvider = gameWorld.ThreatInformationProvider;
		gameSession.TrafficInformationProvider = gameWorld.TrafficInformationProvider;
		gameSession.TowerInformationProvider = gameWorld.TowerInformationProvider;
		
		gameInputProcessor.TowerSocketInformationProvider = gameWorld.TowerSocketInformationProvider;
		gameInputProcessor.PortalInformationProvider = gameWorld.UserPortalInformationProvider;
		gameInputProcessor.CollectableInformationProvider = gameWorld.CollectableInformationProvider;
		gameInputProcessor.HubInformationProvider = gameWorld.HubInformationProvider;
		gameInputProcessor.ScriptInfo = gameHud.ScriptInfo;
		
        //Wave events spread to the HUD
        gameSession.ScheduleExecutor.OnWaveStarted.AddListener(gameHud.HandleWaveStartEvent);
        gameSession.ScheduleExecutor.OnWaveSpawn.AddListener(gameHud.HandleWaveSpawnEvent);
        gameSession.ScheduleExecutor.OnWaveResolvedEvent.AddListener( gameHud.HandleWaveResolvedEvent );
        
        //Timeskip
        gameSession.ScheduleExecutor.OnTimeSkipEvent.AddListener( HandleTimeSkipEvent );

		//Wave Skipping
		gameInputProcessor.OnWaveSkipEvent.AddListener( gameSession.ScheduleExecutor.HandleWaveSkipEvent );
		gameInputProcessor.OnWaveSkipEvent.AddListener( gameHud.HandleWaveSkipEvent );
		gameHud.OnWaveSkip.AddListener( gameInputProcessor.HandleWaveSkipEvent );
		
        //Infection events, traffic event and independent tower events (x giant speech marks...)
        gameWorld.OnThreatReachedHub.AddListener( gameSession.HandleThreatReachedHubEvent );
        gameWorld.OnThreatKilledByTower.AddListener( gameSession.HandleThreatKilledByTowerEvent );
        gameWorld.OnThreatStoppedInfectingHub.AddListener( gameSession.HandleThreatStoppedInfectingHubEvent );
        gameWorld.OnThreatWasSpawnedEvent.AddListener( gameSession.HandleThreatWasSpawnedEvent );
		
		gameWorld.OnTrafficResolvedAtPortal.AddListener( gameSession.HandleTrafficResolvedAtPortalEvent );
		gameWorld.OnTrafficWasSpawnedEvent.AddListener( gameSession.HandleTrafficWasSpawnedEvent );
		gameWorld.OnTrafficTrashedByTower.AddListener( gameSession.HandleTrafficTrashedByTowerEvent );
		gameWorld.OnTrafficTeleportedEvent.AddListener( gameSession.HandleTrafficTeleportedEvent );
		
        //Input from world (towers and hub mostly. and also background touches) to the input processor
        gameWorld.OnSocketTapped.AddListener( gameInputProcessor.HandleSocketTappedEvent );
        gameWorld.OnTowerTapped.AddListener( gameInputProcessor.HandleTowerTappedEvent );
        gameWorld.OnHubTapped.AddListener( gameInputProcessor.HandleHubTappedEvent );
		gameWorld.OnPortalTappedEvent.AddListener( gameInputProcessor.HandlePortalTapEvent );
		
		gameWorld.OnCollectableTapped.AddListener( gameInputProcessor.HandleCollectableTapEvent );
		gameInputProcessor.OnCollectableCollected.AddListener( gameWorld.HandleCollectableCollected );
		gameInputProcessor.OnCollectableCollected.AddListener( gameSession.HandleCollectableCollected );
		
		gameInputProcessor.OnGameContextOpenRequest.AddListener( gameHud.HandleContextOpenRequestEvent );
		gameInputProcessor.OnToggleVisibleTowerAttackRange.AddListener( gameWorld.HandleTowerAttackRangeVisibilityToggleEvent );
		
        //HUD Stuff
        gameHud.OnTowerPurchaseRequest.AddListener( gameInputProcessor.HandleTowerPurchaseEvent );
        gameHud.OnTowerUpgradeRequest.AddListener( gameInputProcessor.HandleTowerUpgradeEvent );
        gameHud.OnHubUpgradeRequest.AddListener( gameInputProcessor.HandleHubUpgradeEvent );
        gameHud.OnUserPortalPolicyChangeRequest.AddListener( gameInputProcessor.HandleUserPortalPolicyChangeEvent );
		gameHud.OnUserPortalUpgradeRequest.AddListener( gameInputProcessor.HandleUserPortalUpgradeEvent );
		
		//Background ain't in no hud
		gameWorld.OnBackgroundTapped.AddListener( gameInputProcessor.HandleBackgroundTapEvent );
		gameInputProcessor.OnBackgroundTapRequest.AddListener( gameHud.HandleBackgroundTap );


		// World movement reaches the HUD and the scroll hint popup only through the input
		// processor.
		gameWorld.OnWorldMovementEvent.AddListener( gameInputProcessor.HandleWorldMovement );
		gameInputProcessor.OnWorldMovementEvent.AddListener( gameHud.HandleWorldMovement );
        gameInputProcessor.OnWorldMovementEvent.AddListener( SingletonMonoBehaviour<ScrollHintPopup>.Instance.HandleWorldMovementEvent );
		
        //GameEnding.
		gameHud.GameSessionInfo = gameSession;
        
        // Game end and game over each reach both this class and the HUD.
        gameSession.OnGameEndEvent.AddListener(HandleGameEndEvent);
        gameSession.OnGameEndEvent.AddListener(gameHud.HandleGameEndEvent);
        
        gameSession.OnGameOverEvent.AddListener(HandleGameOverEvent);
        gameSession.OnGameOverEvent.AddListener(gameHud.HandleGameOverEvent);
        
        //Globules
        gameSession.OnGlobuleSpawnRequest.AddListener( gameWorld.HandleCollectableSpawnRequest );
        
        //Points
        gameSession.OnPointsEarnedEvent.AddListener( gameHud.HandlePointsEarnedEvent );
        
        //Infection
        gameWorld.OnThreatReachedHub.AddListener( gameHud.HandleInfectionGainedEvent );
        gameWorld.OnThreatStoppedInfectingHub.AddListener( gameHud.HandleInfectionDecreaseEvent );

        //Achievements
        SingletonMonoBehaviour<AchievementManager>.Instance.OnAchievementEarnedEvent.AddListener( gameInputProcessor.HandleAchievementEarnedEvent );
		
		gameSession.ScriptExecutor.OnScriptedToggleHudVisibility.AddListener( SingletonMonoBehaviour<AchievementPopupManager>.Instance.HandleScriptedToggleHudVisibilityEvent );
		
        SingletonMonoBehaviour<AchievementPopupManager>.Instance.OnTriggerPause.AddListener( gameHud.HandleAchievementPopupClicked );
        
        //Infection 2.0
        gameSession.OnHubInfectionLevelChangeEvent.AddListener( gameWorld.HandleHubInfectionLevelChangeEvent );
        
        //Currency Changed
        gameSession.OnCurrencyChangedEvent.AddListener( gameHud.HandleCurrencyChangedEvent );

        //Analytics
        SingletonMonoBehaviour<AnalyticsLogic>.Instance.GameInfo = gameSession;
        SingletonMonoBehaviour<AnalyticsLogic>.Instance.HubInfo = gameWorld.HubInformationProvider;
        SingletonMonoBehaviour<AnalyticsLogic>.Instance.PortalInfo = gameWorld.UserPortalInformationProvider;

        gameInputProcessor.OnCollectableCollected.AddListener( SingletonMonoBehaviour<AnalyticsLogic>.Instance.HandleCollectableCollectedEvent );
        gameSession.OnHubUpgradeSucceeded.AddListener(SingletonMonoBehaviour<AnalyticsLogic>.Instance.HandleHubUpgradedEvent);
        gameWorld.OnThreatKilledByTower.AddListener(SingletonMonoBehaviour<AnalyticsLogic>.Instance.HandleThreatKilledEvent);
        gameWorld.OnTrafficTrashedByTower.AddListener(SingletonMonoBehaviour<AnalyticsLogic>.Instance.HandleTrafficTrashedEvent);
        gameInputProcessor.OnTowerPurchaseRequest.AddListener(SingletonMonoBehaviour<AnalyticsLogic>.Instance.HandleTowerBuiltEvent);
        gameInputProcessor.OnTowerUpgradeRequest.AddListener(SingletonMonoBehaviour<AnalyticsLogic>.Instance.HandleTowerUpgradedEvent);
        gameWorld.OnThreatReachedHub.AddListener(SingletonMonoBehaviour<AnalyticsLogic>.Instance.HandleHubInfectedEvent);
        gameInputProcessor.OnUserPortalUpgradeRequest.AddListener(SingletonMonoBehaviour<AnalyticsLogic>.Instance.HandleUserPortalUpgradeEvent);
    }
    #endregion

    #region Scene System connections
    /// <summary>
    /// This method finds and sets references to the managed
    /// systems in the main game scene.  If we ever have
    /// multiple game scenes then this won't finda reference
    /// until the correct scene has been loaded.
    /// </summary>
    private void EnsureSceneSystemsFound()
    {
        // Each reference is searched for only while null; the true argument includes inactive
        // children.
        if (gameWorld == null)
        {
            gameWorld = GetComponentInChildren<GameWorld>(true);
        }

        if (gameHud == null)
        {
            gameHud = GetComponentInChildren<GameHud>(true);
        }
    }
    #endregion
    #region State Control
    void EnsureInitialised()
    {
        // Only the initial state triggers Initialise, since Clear never sets NOT_INITIALISED
        // again.
        if (currentState == eState.NOT_INITIALISED)
        {
            Initialise();
        }
    }
	
	void EnsureCleared()
	{
		// Any state other than CLEARED means a session may still hold resources.
		if( currentState != eState.CLEARED )
		{
			Clear();
		}
	}
	
	void ClearLastingLevelPermissions()
	{
		// Hides the "blackBars" overlay and restores the full HUD.
		ScriptedToggleHudOverlayEvent lOverlayEvent = new ScriptedToggleHudOverlayEvent( "blackBars", eScriptedHudOverlayState.NOT_VISIBLE );
		gameHud.HandleScriptedToggleHudOverlayEvent( lOverlayEvent );

		gameHud.HandleScriptedToggleHudVisibilityEvent( new ScriptedToggleHudVisibilityEvent( eScriptedHudVisiblityState.FULL_HUD ) );
	}
	
	void ClearPersistentSystems()
	{
		gameWorld.Clear();
		gameHud.Clear();
	}
	
	//These systems need to be cleared and restarted for each session.
	void DestroyPerSessionSystems()
	{
		// Null checks make the call from Initialise, before any session exists, and any repeated
		// call do nothing.
		if( gameSession != null )
		{
			gameSession.Destroy();
			gameSession = null;
		}
		
		if( gameTimer != null )
		{
			gameTimer.Destroy();
			gameTimer = null;
		}
		
		if( animationTimer != null )
		{
			animationTimer.Destroy();
			animationTimer = null;
		}
		
		if( gameInputProcessor != null )
		{
			// Removed before Destroy and nulling, because the handler is bound to this input
			// processor instance.
			SingletonMonoBehaviour<AchievementManager>.Instance.OnAchievementEarnedEvent.RemoveListener( gameInputProcessor.HandleAchievementEarnedEvent );
			gameInputProcessor.Destroy();
			gameInputProcessor = null;
		}
	}
    #endregion
	
	#region Pause Sources
	void AddPauseSource( eGamePauseSource zPauseSource )
	{
		// Pauses are only recorded while PLAYING or PAUSED; a pause during READY_TO_PLAY or
		// FINISHED_PLAYING is dropped entirely, source included.
		switch( currentState )
		{
			case eState.PLAYING:
			case eState.PAUSED:
				// A source added twice is stored once, so a single removal releases it.
				if( !pauseSources.Contains( zPauseSource ) )
				{
					pauseSources.Add( zPauseSource );
				}
				
				// When already paused, previousState also becomes PAUSED.
				previousState = currentState;
				currentState = eState.PAUSED;
				break;
				
			default:
				break;
		}
	}
	
	void RemovePauseSource( eGamePauseSource zPauseSource )
	{
		// Removing a source that is not present is a no-op. With sources [A, B], removing A keeps
		// the game paused, and removing B then resumes PLAYING.
		pauseSources.Remove( zPauseSource );
		
		if( currentState == eState.PAUSED && pauseSources.Count == 0 )
		{
			previousState = currentState;
			currentState = eState.PLAYING;
		}
	}
	
	void ClearPauseSources()
	{
		// Drops every source at once, resuming if the game was paused.
		pauseSources.Clear();
		
		if( currentState == eState.PAUSED )
		{
			previousState = currentState;
			currentState = eState.PLAYING;
		}
	}
	#endregion

	#region Profile Stuff
	private void BeginSample( string sample )
	{
	}

	private void EndSample()
	{
	}
	#endregion
}
