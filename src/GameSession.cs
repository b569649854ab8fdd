/*
 * Runs one level's play session. The constructor loads the level's data and script, creates a
 * score controller, a wave schedule executor, a script executor and a stats recorder, and wires
 * their events together. The owner calls DoGameStart, then DoGameUpdate each frame or
 * DoPausedGameUpdate while paused. These advance the executors and raise the game-end event once
 * both report completion. Purchase and upgrade requests are checked against the score controller's
 * currency, paid for, re-raised as succeeded events and recorded in the stats. Gameplay events
 * from elsewhere are routed to the score controller and the stats.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameSession : IGameSessionInformationProvider
{
	/// <summary>
	/// Each outward event is created once here and exposed only as an IListenableEvent through the
	/// properties below; the session either raises it itself or forwards an executor event into it.
	/// </summary>
	private SafeEvent<TowerPurchaseEvent>					onTowerPurchaseSucceededEvent= new SafeEvent<TowerPurchaseEvent>();
	private SafeEvent<WaveSpawnEvent>						onWaveSpawnEvent = new SafeEvent<WaveSpawnEvent>();
	private SafeEvent<WaveStartedEvent>						onWaveStartEvent = new SafeEvent<WaveStartedEvent>();
	private SafeEvent<PreWaveDataShareEvent> 			    onPreWaveDataShareEvent = new SafeEvent<PreWaveDataShareEvent>();
	private SafeEvent<GamePauseEvent>						onScriptedGamePauseEvent = new SafeEvent<GamePauseEvent>();	
	private SafeEvent<TowerUpgradeEvent>					onTowerUpgradeSucceededEvent = new SafeEvent<TowerUpgradeEvent>();	
	private SafeEvent<HubUpgradeEvent> 						onHubUpgradeSucceededEvent = new SafeEvent<HubUpgradeEvent>();
	private SafeEvent<UserPortalPolicyEvent>				onUserPortalPolicyChangeEvent = new SafeEvent<UserPortalPolicyEvent>();
	private SafeEvent<UserPortalUpgradeEvent>				onUserPortalUpgradeEvent = new SafeEvent<UserPortalUpgradeEvent>();		
	private SafeEvent<ToggleInteractionPermissionEvent> 	onScriptedToggleInteractionPermissionEvent = new SafeEvent<ToggleInteractionPermissionEvent>();	
	private SafeEvent<ScriptedToggleHudVisibilityEvent> 	onScriptedToggleHudVisibilityEvent = new SafeEvent<ScriptedToggleHudVisibilityEvent>();
	private SafeEvent<ScriptedToggleHudOverlayEvent> 		onScriptedToggleHudOverlayEvent = new SafeEvent<ScriptedToggleHudOverlayEvent>();
	private SafeEvent<ScriptedDialogueEvent> 				onScriptedDialogueEvent = new SafeEvent<ScriptedDialogueEvent>();
	private SafeEvent<ScriptedClearHudSelectionEvent>		onScriptedClearHudSelectionEvent = new SafeEvent<ScriptedClearHudSelectionEvent>();
	private SafeEvent<ScriptedScrollPointEvent>				onScriptedScrollPointEvent = new SafeEvent<ScriptedScrollPointEvent>();
	private SafeEvent<ScriptHintEvent>						onScriptHintEvent = new SafeEvent<ScriptHintEvent>();
	private SafeEvent<GameEndEvent>							onGameEndEvent = new SafeEvent<GameEndEvent>();
	private SafeEvent<GameOverEvent>						onGameOverEvent = new SafeEvent<GameOverEvent>();
	private SafeEvent<HubInfectionLevelChangeEvent> 		onHubInfectionLevelChangeEvent = new SafeEvent<HubInfectionLevelChangeEvent>();

	/// <summary>
	/// Both providers are set later through write-only properties and handed to the schedule
	/// executor on every unpaused update; they stay null until assigned.
	/// </summary>
	private IThreatInformationProvider 		threatInformationProvider;
	private ITrafficInformationProvider 	trafficInformationProvider;
	private WaveScheduleExecutor 			scheduleExecutor;
	private GameScriptExecutor 				scriptExecutor;
	private GameSessionStats 				sessionStats;
	private GameScoreController 			scoreProcessor;
	private int 							currentLevelId;
	
	/// <summary>
	/// Latch set by EndGame; once it is true, both update methods return at once and the game-end
	/// event cannot fire again.
	/// </summary>
	private bool 							gameEndEventSent;

	private float							sessionTimer;


	// Constructor 

	public GameSession(int zLevelId)
	{
		// Level data and level script are both looked up by zLevelId in the DataLibrary singleton;
		// the data supplies the wave schedules, wave count, starting currency and id used below.
		LevelData 			levelData 			= SingletonMonoBehaviour<DataLibrary>.Instance.GetLevelData(zLevelId);		
		LevelScript 		levelScript 		= SingletonMonoBehaviour<DataLibrary>.Instance.GetLevelScript(zLevelId);
		currentLevelId = zLevelId;

		scoreProcessor = new GameScoreController();
		scheduleExecutor = new WaveScheduleExecutor(WaveScheduleFactory.BuildSchedules(levelData));
		scriptExecutor = new GameScriptExecutor(levelScript);
		// Stats are sized by the level's wave count and tagged with the level data's own id.
		sessionStats = new GameSessionStats(levelData.Waves.Length, levelData.Id);
		
		// A wave start is recorded in the stats through HandleWaveStart and is also passed
		// straight to this session's OnWaveStart listeners.
		scheduleExecutor.OnWaveStarted.AddListener(HandleWaveStart);
		scheduleExecutor.OnWaveStarted.AddListener(onWaveStartEvent.Trigger);	
		
		scheduleExecutor.OnWaveResolvedEvent.AddListener(HandleWaveEnd);
		scoreProcessor.Currency = levelData.StartingCurrency;
		
		// When the boot profile's AllTheMonies flag is set, the level's starting currency is
		// overwritten with 9999.
		if(BootProfile.Prefab.AllTheMonies)
		{
			scoreProcessor.Currency = 9999;
		}
		
		// Game over is detected by the score controller and only re-raised here; it does not set
		// the game-end latch.
		scoreProcessor.OnGameOver.AddListener(HandleGameOverEvent);
		// Runs after every component exists, because it attaches listeners across the executors
		// and the score controller.
		SetUpSystemRelationships();
		
		// Keypad9 is registered under the cheat name EndLevel to call EndGame, which still fires
		// the game-end event only once.
		StaticCheatObject.RegisterForCheat("EndLevel", EndGame, KeyCode.Keypad9);		
	}
	
	#region IGameSessionInformationProvider implementation
	
	public IListenableEvent<TowerPurchaseEvent> OnTowerPurchaseSucceeded {
		get {
			return onTowerPurchaseSucceededEvent;
		}
	}	
	
	public IListenableEvent<WaveSpawnEvent> OnWaveSpawn {
		get {
			return onWaveSpawnEvent;
		}
	}
	
	public IListenableEvent<WaveStartedEvent> OnWaveStart {
		get {
			return onWaveStartEvent;
		}
	}
	
	public IListenableEvent<PreWaveDataShareEvent> OnPreWaveDataShare {
		get {
			return onPreWaveDataShareEvent;
		}
	}
	
	public IListenableEvent<GamePauseEvent> OnScriptedGamePause {
		get {
			return onScriptedGamePauseEvent;
		}
	}
	
	public IListenableEvent<TowerUpgradeEvent> OnTowerUpgradeSucceeded {
		get {
			return onTowerUpgradeSucceededEvent;
		}
	}
	
	public IListenableEvent<HubUpgradeEvent> OnHubUpgradeSucceeded 
	{
		get {
			return onHubUpgradeSucceededEvent;
		}
		
	}

	public IListenableEvent<UserPortalPolicyEvent> OnUserPortalPolicyChangeSucceeded {
		get {
			return onUserPortalPolicyChangeEvent;
		}
	}

	public IListenableEvent<UserPortalUpgradeEvent> OnUserPortalUpgradeSucceeded {
		get {
			return onUserPortalUpgradeEvent;
		}
	}

	public IListenableEvent<ToggleInteractionPermissionEvent> OnScriptedToggleInteractionPermission {
		get {
			return onScriptedToggleInteractionPermissionEvent;
		}
	}
	
	public IListenableEvent<ScriptedToggleHudVisibilityEvent> OnScriptedToggleHudVisibility {
		get {
			return onScriptedToggleHudVisibilityEvent;
		}
	}
	
	public IListenableEvent<ScriptedToggleHudOverlayEvent> OnScriptedToggleHudOverlay {
		get {
			return onScriptedToggleHudOverlayEvent;
		}
	}
	
	public IListenableEvent<ScriptedDialogueEvent> OnScriptedDialogue {
		get {
			return onScriptedDialogueEvent;
		}
	}
	
	public IListenableEvent<ScriptedClearHudSelectionEvent> OnScriptedClearHudSelection {
		get {
			return onScriptedClearHudSelectionEvent;
		}
	}
	
	public IListenableEvent<ScriptedScrollPointEvent> OnScriptedScrollPoint {
		get {
			return onScriptedScrollPointEvent;
		}
	}
	
	public IListenableEvent<ScriptHintEvent> OnScriptHintEvent {
		get {
			return onScriptHintEvent;
		}
	}

	public IListenableEvent<GameEndEvent> OnGameEndEvent {
		get {
			return onGameEndEvent;
		}
	}
	
	public IListenableEvent<GameOverEvent> OnGameOverEvent {
		get {
			return onGameOverEvent;
		}
	}
	
	public IListenableEvent<HubInfectionLevelChangeEvent> OnHubInfectionLevelChangeEvent {
		get {
			return onHubInfectionLevelChangeEvent;
		}
		
	}

	// score info provider events

	public IListenableEvent<PointEarnedEvent> OnPointsEarnedEvent {
		// The score events are not copied into session fields; each getter returns the score
		// controller's own event, so listeners attach to it directly.
		get {
			return scoreProcessor.OnPointsEarnedEvent;
		}
	}

	public IListenableEvent<CollectableSpawnRequestEvent> OnGlobuleSpawnRequest {
		get {
			return scoreProcessor.OnGlobuleSpawnRequest;
		}

	}

	public IListenableEvent<CurrencyChangedEvent> OnCurrencyChangedEvent {
		get {
			return scoreProcessor.OnCurrencyChangedEvent;
		}
		
	}

	/// <summary>
	/// HandleWaveEnd calls this without a null check, so it must be assigned before the first wave
	/// resolves or a NullReferenceException is thrown.
	/// </summary>
	public IInteractionPermissionInformationProvider InteractionPermissionInfo {
		get;
		set;
	}

	public IScoreInformationProvider ScoreInformationProvider {
		get {
			return scoreProcessor;
		}
	}
	
	public IThreatInformationProvider ThreatInformationProvider {
		set {
			threatInformationProvider = value;
		}
	}
	
	public ITrafficInformationProvider TrafficInformationProvider {
		set {
			trafficInformationProvider = value;
		}
	}

	public ITowerInformationProvider TowerInformationProvider {
		set {
			sessionStats.TowerInfo = value;
		}
	}
	
	public WaveScheduleExecutor ScheduleExecutor {
		get {
			return scheduleExecutor;
		}
	}
	
	public GameScriptExecutor ScriptExecutor {
		get {
			return scriptExecutor;
		}
	}
	
	public int CurrentLevelId {
		get {
			return currentLevelId;
		}
	}

	#endregion
	
	public void Destroy()
	{	
		SafeEventHelper.SuperRemoveAll(this);
	}
	
	/// <summary>
	/// Starts the script executor and then the schedule executor, which the update methods then
	/// advance.
	/// </summary>
	public void DoGameStart()
	{				
		scriptExecutor.BeginExecution();
		scheduleExecutor.BeginExecution();
	}
	
	public void DoGameUpdate(float zDeltaTime)
	{		
			
		// Returns if game has already ended
		if(gameEndEventSent){
			return;
		}
		
		// Waves advance by the caller's zDeltaTime, with the threat and traffic providers passed
		// in, before the script is advanced for the same frame.
		scheduleExecutor.ContinueExecution(zDeltaTime, threatInformationProvider, trafficInformationProvider);	
		
		scriptExecutor.ContinueExecution();		
		
		
		// The session ends only when both finish: if every wave is done but the script is still
		// running, play continues until the script completes too.
		if(scheduleExecutor.IsComplete && scriptExecutor.IsComplete)
		{				
			EndGame();
		}

		// there are things that need to update every minute.  Do that thing here
		sessionTimer += Time.deltaTime;
		// The timer accumulates Unity's Time.deltaTime rather than zDeltaTime. On reaching
		// GameConstants.ONE_MINUTE it is reset to zero, dropping any overshoot, and the player
		// stats singleton raises its updated-data event. This still runs on the frame EndGame
		// fires, because that call does not return early.
		if (sessionTimer >= GameConstants.ONE_MINUTE)
		{
			sessionTimer = 0f;
			SingletonMonoBehaviour<PlayerGameStats>.Instance.TriggerUpdatedDataEvent();
		}

		// The scroll hint popup is advanced with zDeltaTime only here, so its timing stops while
		// the game is paused.
		SingletonMonoBehaviour<ScrollHintPopup>.Instance.UpdateTime(zDeltaTime);

		
	}
	
	/// <summary>
	/// While paused, only the script advances, so scripted steps can run with the wave schedule
	/// frozen. The completion check still runs, so a game can end while paused.
	/// </summary>
	public void DoPausedGameUpdate()
	{		

		// Returns if game has already ended
		if(gameEndEventSent){
			return;
		}
		
		scriptExecutor.ContinueExecution();		
		
		if(scheduleExecutor.IsComplete && scriptExecutor.IsComplete)
		{
			EndGame();
		}
	}

	/// <summary>
	/// Raises the game-end event with the current level id and then sets the latch, so repeated
	/// calls from either update method or the cheat key have no further effect.
	/// </summary>
	private void EndGame()
	{
		if(!gameEndEventSent)
		{
			onGameEndEvent.Trigger(new GameEndEvent(CurrentLevelId));

			gameEndEventSent = true;
		}
	}
	
	/// <summary>
	/// A purchase goes through only if currency is at least the cost: with 100 currency, a 100-cost
	/// tower is bought, while a 101-cost one is silently refused and no event is raised.
	/// </summary>
	public void HandleTowerPurchaseRequest(TowerPurchaseEvent zEvent)
	{				
		float cost = zEvent.towerCost;		
		
		if(scoreProcessor.Currency >= cost)
		{			
			scoreProcessor.SpendCurrency(cost);			
			
			// A new event is built from the request's socket, type and cost, and that copy is both
			// broadcast and recorded in the stats.
			TowerPurchaseEvent succeededEvent = new TowerPurchaseEvent(zEvent.socketUid, zEvent.towerType, cost);
					
			onTowerPurchaseSucceededEvent.Trigger(succeededEvent);
			sessionStats.HandleTowerBuilt(succeededEvent);
		}
	}
	
	/// <summary>
	/// Follows the same spend-then-broadcast pattern as a tower purchase; the stats receive the
	/// incoming request event, while listeners receive the rebuilt copy.
	/// </summary>
	public void HandleTowerUpgradeRequest(TowerUpgradeEvent zEvent){		
				
		float cost = zEvent.upgradeCost;		
		
		if(scoreProcessor.Currency >= cost)
		{			
			scoreProcessor.SpendCurrency(cost);			
			
			TowerUpgradeEvent succeededEvent = new TowerUpgradeEvent(zEvent.entityUid
			                                                         , zEvent.towerType
			                                                         , zEvent.upgradeType
			                                                         , zEvent.upgradeCost
			                                                         );
			
			onTowerUpgradeSucceededEvent.Trigger(succeededEvent);
			sessionStats.HandleTowerUpgrade(zEvent);
		}
	}
	
	/// <summary>
	/// After paying and recording, the session also passes the upgrade to the script executor so
	/// the level script can react to it.
	/// </summary>
	public void HandleHubUpgradeRequest(HubUpgradeEvent zEvent)
	{
		float cost = zEvent.upgradeCost;

		if(scoreProcessor.Currency >= cost)
		{
			scoreProcessor.SpendCurrency(cost);

			HubUpgradeEvent succeededEvent = new HubUpgradeEvent(zEvent.entityUid, zEvent.upgradeType, cost);

			onHubUpgradeSucceededEvent.Trigger(succeededEvent);
			sessionStats.HandleHubUpgradedEvent(succeededEvent);

			// notify script of upgrade
			scriptExecutor.HandleHubUpgradeEvent(succeededEvent);

		}
	}

	/// <summary>
	/// Charges zEvent.cost under the same currency rule; the stats call takes no argument, so only
	/// the fact that an upgrade happened is recorded there.
	/// </summary>
	public void HandleUserPortalUpgradeRequest(UserPortalUpgradeEvent zEvent)
	{
		float cost = zEvent.cost;
		
		if(scoreProcessor.Currency >= cost)
		{			
			scoreProcessor.SpendCurrency(cost);			
			
			var succeededEvent = new UserPortalUpgradeEvent(zEvent.entityUid, zEvent.type, zEvent.cost);
			
			onUserPortalUpgradeEvent.Trigger(succeededEvent);
			sessionStats.HandleUserPortalUpgradedEvent();
		}
	}

	/// <summary>
	/// Policy changes cost nothing and are never refused: the request is rebuilt and broadcast as
	/// is, with nothing recorded in the stats.
	/// </summary>
	public void HandleUserPortalPolicyChangeRequest(UserPortalPolicyEvent zEvent)
	{
		UserPortalPolicyEvent succeededEvent = new UserPortalPolicyEvent(zEvent.entityUid, zEvent.policyType, zEvent.newPolicyValue);
		
		onUserPortalPolicyChangeEvent.Trigger(succeededEvent);
	}
	
	public void HandleGameOverEvent(GameOverEvent zEvent)
	{
		onGameOverEvent.Trigger(zEvent);

	}
	
	/// <summary>
	/// The threat's infection strength is applied as a positive change in the score controller,
	/// logged in the stats, and broadcast with the threat's type.
	/// </summary>
	public void HandleThreatReachedHubEvent(ThreatInfectingHubEvent zThreatReachedHubEvent)
	{					
		float infectionStrength = zThreatReachedHubEvent.threatInfectionStrength;
	
		scoreProcessor.ProcessInfectionLevelChange(infectionStrength);
		sessionStats.HandleThreatReachedHub(zThreatReachedHubEvent);
		
		HubInfectionLevelChangeEvent changeEvent = new HubInfectionLevelChangeEvent(infectionStrength, zThreatReachedHubEvent.threatType);
		
		onHubInfectionLevelChangeEvent.Trigger(changeEvent);
	}
	
	/// <summary>
	/// The score controller receives only the killed threat's spawn origin and world position,
	/// copied into a new ThreatDeathInfo.
	/// </summary>
	public void HandleThreatKilledByTowerEvent(ThreatKilledByTowerEvent zThreatKilledByTowerEvent)
	{
		ThreatDeathInfo deathInfo = new ThreatDeathInfo();
		deathInfo.spawnOrigin = zThreatKilledByTowerEvent.threatSpawnOrigin;
		deathInfo.posInWorld = zThreatKilledByTowerEvent.posInWorld;
		
		scoreProcessor.ProcessThreatKilledByTower(deathInfo);
		sessionStats.HandleThreatKilled(zThreatKilledByTowerEvent);
		
	}

	/// <summary>
	/// Trashed traffic affects both score and stats; teleported and spawned traffic and spawned
	/// threats, further down, only touch the stats.
	/// </summary>
	public void HandleTrafficTrashedByTowerEvent(TrafficTrashedByTowerEvent zEvent)
	{
		scoreProcessor.HandleTrafficTrashedByTower(zEvent);
		sessionStats.HandleTrafficTrashedByTower(zEvent);
	}

	public void HandleTrafficResolvedAtPortalEvent(TrafficResolvedAtPortalEvent zEvent)
	{
		scoreProcessor.ProcessTrafficResolvedAtGate(zEvent);
		sessionStats.HandleTrafficResolvedAtPortalEvent(zEvent); 
	}
	
	public void HandleTrafficTeleportedEvent(TrafficTeleportedEvent zEvent)
	{	
		sessionStats.HandleTrafficTeleportedEvent(zEvent);
	} 
	
	/// <summary>
	/// The strength is negated so the same infection-change path lowers the level: a strength of 5
	/// becomes a change of -5. The broadcast uses eThreatType.NONE and, unlike the start of an
	/// infection, nothing goes to the stats.
	/// </summary>
	public void HandleThreatStoppedInfectingHubEvent(ThreatStoppedInfectingHubEvent zThreatStoppedInfectingHubEvent)
	{	
		float infectionStrength = -zThreatStoppedInfectingHubEvent.threatInfectionStrength;
		
		scoreProcessor.ProcessInfectionLevelChange(infectionStrength);
		
		HubInfectionLevelChangeEvent changeEvent = new HubInfectionLevelChangeEvent(infectionStrength, eThreatType.NONE);
		
		onHubInfectionLevelChangeEvent.Trigger(changeEvent);
	}
	
	public void HandleTrafficWasSpawnedEvent(TrafficWasSpawnedEvent zEvent)
	{		
		sessionStats.HandleTrafficSpawned(zEvent);

	}
	
	public void HandleThreatWasSpawnedEvent(ThreatWasSpawnedEvent zEvent)
	{		
		sessionStats.HandleThreatSpawned(zEvent);
	}
	
	public void HandleCollectableCollected(CollectableEvent zEvent)
	{
		scoreProcessor.HandleCollectableCollected(zEvent.collectableType, zEvent.collectablePosition);
	}
	
	public void HandleWaveStart(WaveStartedEvent zEvent)
	{
		sessionStats.WaveStart(zEvent, scoreProcessor.Currency, scoreProcessor.HubInfection, scoreProcessor.Security,scoreProcessor.Productivity);
	}
	
	/// <summary>
	/// Asks the base permission definition alone whether ESA and WSA towers may be built and
	/// whether the ISE portal upgrade may be applied, using a fresh extraInfo dictionary each time.
	/// It records those three flags, then closes the wave with the same score snapshot taken at
	/// wave start.
	/// </summary>
	public void HandleWaveEnd(WaveResolvedEvent zEvent)
	{
		Dictionary<string, object> extraInfo = new Dictionary<string, object>();
		extraInfo["towerType"] = eTowerType.ESA;
		bool allowESA = InteractionPermissionInfo.IsBaseInteractionAllowed(eInteractionType.BUILD_TOWER, extraInfo);

		extraInfo = new Dictionary<string, object>();
		extraInfo["towerType"] = eTowerType.WSA;
		bool allowWSA = InteractionPermissionInfo.IsBaseInteractionAllowed(eInteractionType.BUILD_TOWER, extraInfo);
		
		extraInfo = new Dictionary<string, object>();
		extraInfo["UserPortalUpgradeType"] = eUserPortalUpgradeType.ISE;
		bool allowISE = InteractionPermissionInfo.IsBaseInteractionAllowed(eInteractionType.UPGRADE_PORTAL, extraInfo);	

		sessionStats.RecordInteractionPermissions(allowESA, allowWSA, allowISE);
		sessionStats.WaveEnd(zEvent, scoreProcessor.Currency, scoreProcessor.HubInfection, scoreProcessor.Security,scoreProcessor.Productivity);

		SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("waveEnd");
	}
	
	public GameSessionStatsWaveReport GetCurrentWaveReport()
	{
		return sessionStats.GenerateWaveReport(-1);
	}

	public GameSessionStatsWaveReport GetGameReport()
	{
		return sessionStats.GenerateGameReport();
	}

	/// <summary>
	/// Forwards executor events to this session's outward events, so outside code listens to the
	/// session rather than to the executors.
	/// </summary>
	private void SetUpSystemRelationships()
	{
		scheduleExecutor.OnWaveSpawn.AddListener(onWaveSpawnEvent.Trigger);
		scheduleExecutor.OnPreWaveDataShare.AddListener(onPreWaveDataShareEvent.Trigger);
		// Pre-wave data goes both to outside listeners and to the score controller.
		scheduleExecutor.OnPreWaveDataShare.AddListener(scoreProcessor.HandlePreWaveData);

		scriptExecutor.OnScriptedDialogue.AddListener(onScriptedDialogueEvent.Trigger);
		scriptExecutor.OnScriptedGamePause.AddListener(onScriptedGamePauseEvent.Trigger);

		scriptExecutor.OnScriptedToggleInteractionPermission.AddListener(onScriptedToggleInteractionPermissionEvent.Trigger);
		
		scriptExecutor.OnScriptedToggleHudVisibility.AddListener(onScriptedToggleHudVisibilityEvent.Trigger);
		scriptExecutor.OnScriptedToggleHudOverlay.AddListener(onScriptedToggleHudOverlayEvent.Trigger);
		scriptExecutor.OnScriptedClearHudSelection.AddListener(onScriptedClearHudSelectionEvent.Trigger);
		
		scriptExecutor.OnScriptHintEvent.AddListener(onScriptHintEvent.Trigger);
		// Currency awarded by the script goes straight to the score controller and has no outward
		// event of its own.
		scriptExecutor.OnScriptedAwardCurrency.AddListener(scoreProcessor.HandleAwardCurrencyEvent);
		
		scriptExecutor.OnScriptedScrollPoint.AddListener(onScriptedScrollPointEvent.Trigger);

		// The script executor reads wave timing from the schedule executor.
		scriptExecutor.WaveTimeProvider = scheduleExecutor;

	}
}
