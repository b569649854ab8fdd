/*
 * Acts as the root of the playfield. It owns the path data, the background, the scroll and zoom
 * controllers and ten entity managers, wires them to one another, and republishes their events
 * through its own SafeEvent fields, so outside code only needs this object. Initialise runs first
 * and builds the managers, links their providers and connects their listeners; SetLevel then loads
 * one level's data into them and pre-fills pools, and Clear empties them again. The owner drives
 * each step through DoGameFixedUpdate, DoGamePostFixedUpdate and DoUpdateEntitiesDepths, which
 * visit the managers in registration order, while the Handle methods take game events in and route
 * them to managers, stats and sound. It also converts positions between in-world, NGUI-local,
 * global and screen spaces using this object's transform.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Implements IWorldCoordinateSystem itself, and Initialise hands this instance to the scroll,
/// zoom, collectable and effects code as their coordinate system.
/// </summary>
public class GameWorld : MonoBehaviour, IWorldCoordinateSystem
{
    /// <summary>
    /// Filled by SetLevel with each level's paths, and given to threats, traffic, effects and hub
    /// virtualisation as their path provider.
    /// </summary>
    private LevelPathCollection pathCollection;
    /// <summary>
    /// Maps a path id to the portal type that path ends at; HandleTrafficReachedPortal uses it to
    /// find which portal resolved a piece of traffic.
    /// </summary>
    private LevelPortalPathDataCollection portalPathDataCollection;
    /// <summary>
    /// Built from level data in SetLevel, which also passes the new value to the traffic manager
    /// again.
    /// </summary>
    private LevelVirtualisationDataCollection virtualisationData;

    private GameBackgroundContainer backgroundContainer;
    private GameWorldScrollController scrollController;
    private GameWorldZoomController zoomController;
    private GameWorldMouseWheelZoomController mouseZoomController;
    /// <summary>
    /// Taken from this GameObject's components; ShowNewBackground calls its PostLoad and Clear
    /// calls its Clear.
    /// </summary>
    private GameWorldDepthManager depthMan;
    private TrafficManager trafficManager;
    private ThreatManager threatManager;
    private TowerManager towerManager;
    private TowerAttackManager towerAttackManager;
    private TowerSocketManager towerSocketManager;
    private HubManager hubManager;
    private PortalManager portalManager;
    private CollectableManager collectableManager;
    private GameWorldEffectsManager gameWorldEffectManager;
    private HubVirtualisationManager hubVirtualisationManager;
    private SafeAreaWidget safeWidget;

    /// <summary>
    /// Static, so it is shared by every GameWorld; ScaleWorldToFitBackground sets it to the fitted
    /// scale, possibly multiplied for small screens.
    /// </summary>
    public static float scaleFactor = 1f;
    /// <summary>
    /// Keeps the fitted scale from before the small-screen multiplier is applied.
    /// </summary>
    public static float minScaleFactor = 1f;

    /// <summary>
    /// Each On property exposes a private SafeEvent as listen-only, so outside code can subscribe
    /// while only this class triggers.
    /// </summary>
    public IListenableEvent<ThreatInfectingHubEvent> OnThreatReachedHub { get { return onThreatReachedHubEvent; } }
    public IListenableEvent<ThreatKilledByTowerEvent> OnThreatKilledByTower { get { return onThreatKilledByTowerEvent; } }
    public IListenableEvent<ThreatStoppedInfectingHubEvent> OnThreatStoppedInfectingHub { get { return onThreatStoppedInfectingHubEvent; } }
    public IListenableEvent<TrafficResolvedAtPortalEvent> OnTrafficResolvedAtPortal { get { return onTrafficResolvedAtPortalEvent; } }
    public IListenableEvent<TowerPurchaseEvent> OnTowerPurchaseRequest { get { return onTowerPurchaseRequestEvent; } }
    public IListenableEvent<WorldEntityEvent> OnSocketTapped { get { return onSocketTappedEvent; } }
    public IListenableEvent<WorldEntityEvent> OnTowerTapped { get { return onTowerTappedEvent; } }
    public IListenableEvent<WorldEntityEvent> OnHubTapped { get { return onHubTappedEvent; } }
    public IListenableEvent<WorldEntityEvent> OnPortalTappedEvent { get { return onPortalTappedEvent; } }
    public IListenableEvent<WorldEntityEvent> OnCollectableTapped { get { return onCollectableTappedEvent; } }
    public IListenableEvent<ThreatWasSpawnedEvent> OnThreatWasSpawnedEvent { get { return onThreatWasSpawnedEvent; } }
    public IListenableEvent<TrafficWasSpawnedEvent> OnTrafficWasSpawnedEvent { get { return onTrafficWasSpawnedEvent; } }
    public IListenableEvent<TrafficTrashedByTowerEvent> OnTrafficTrashedByTower { get { return onTrafficTrashedByTowerEvent; } }
    public IListenableEvent<WorldInputEvent> OnWorldPressed { get { return onWorldPressedEvent; } }
    public IListenableEvent<WorldMultipleInputEvent> OnWorldMultipleInputEvent { get { return onWorldMultipleInputEvent; } }
    public IListenableEvent<TrafficTeleportedEvent> OnTrafficTeleportedEvent { get { return onTrafficTeleportedEvent; } }
    public IListenableEvent<eScrollInteractionType> OnWorldMovementEvent { get { return onWorldMovementEvent; } }
    /// <summary>
    /// Forwards the background container's own event instead of a local SafeEvent, so it relies on
    /// backgroundContainer having been found in Initialise.
    /// </summary>
    public IListenableEvent OnBackgroundTapped { get { return backgroundContainer.OnBackgroundTapped; } }
    public IListenableEvent<string> OnOneShotAudio { get { return onOneShotAudio; } }
    /// <summary>
    /// The information providers return the managers themselves, typed as read-only interfaces;
    /// they are null until Initialise creates the managers.
    /// </summary>
    public IThreatInformationProvider ThreatInformationProvider { get { return threatManager; } }
    public ITrafficInformationProvider TrafficInformationProvider { get { return trafficManager; } }
    public ITowerInformationProvider TowerInformationProvider { get { return towerManager; } }
    public ITowerSocketInformationProvider TowerSocketInformationProvider { get { return towerSocketManager; } }
    public IPortalInformationProvider UserPortalInformationProvider { get { return portalManager; } }
    public IHubInformationProvider HubInformationProvider { get { return hubManager; } }
    public ICollectableInformationProvider CollectableInformationProvider { get { return collectableManager; } }

    private SafeEvent<ThreatInfectingHubEvent> onThreatReachedHubEvent = new SafeEvent<ThreatInfectingHubEvent>();
    private SafeEvent<ThreatKilledByTowerEvent> onThreatKilledByTowerEvent = new SafeEvent<ThreatKilledByTowerEvent>();
    private SafeEvent<ThreatStoppedInfectingHubEvent> onThreatStoppedInfectingHubEvent = new SafeEvent<ThreatStoppedInfectingHubEvent>();
    private SafeEvent<TrafficResolvedAtPortalEvent> onTrafficResolvedAtPortalEvent = new SafeEvent<TrafficResolvedAtPortalEvent>();
    private SafeEvent<TowerPurchaseEvent> onTowerPurchaseRequestEvent = new SafeEvent<TowerPurchaseEvent>();
    private SafeEvent<WorldEntityEvent> onSocketTappedEvent = new SafeEvent<WorldEntityEvent>();
    private SafeEvent<WorldEntityEvent> onTowerTappedEvent = new SafeEvent<WorldEntityEvent>();
    private SafeEvent<WorldEntityEvent> onHubTappedEvent = new SafeEvent<WorldEntityEvent>();
    private SafeEvent<WorldEntityEvent> onPortalTappedEvent = new SafeEvent<WorldEntityEvent>();
    private SafeEvent<WorldEntityEvent> onCollectableTappedEvent = new SafeEvent<WorldEntityEvent>();
    private SafeEvent<ThreatWasSpawnedEvent> onThreatWasSpawnedEvent = new SafeEvent<ThreatWasSpawnedEvent>();
    private SafeEvent<TrafficWasSpawnedEvent> onTrafficWasSpawnedEvent = new SafeEvent<TrafficWasSpawnedEvent>();
    private SafeEvent<TrafficTrashedByTowerEvent> onTrafficTrashedByTowerEvent = new SafeEvent<TrafficTrashedByTowerEvent>();
    private SafeEvent<WorldInputEvent> onWorldPressedEvent = new SafeEvent<WorldInputEvent>();
    private SafeEvent<WorldMultipleInputEvent> onWorldMultipleInputEvent = new SafeEvent<WorldMultipleInputEvent>();
    private SafeEvent<TrafficTeleportedEvent> onTrafficTeleportedEvent = new SafeEvent<TrafficTeleportedEvent>();
    private SafeEvent<eScrollInteractionType> onWorldMovementEvent = new SafeEvent<eScrollInteractionType>();

    private SafeEvent<string> onOneShotAudio = new SafeEvent<string>();

    /// <summary>
    /// Holds every manager registered in Initialise, in creation order; that order is also the
    /// order of the update, post-update, depth and clear passes.
    /// </summary>
    private List<IWorldEntityManager> entityManagers = new List<IWorldEntityManager>();

    /// <summary>
    /// Sets up the world once, before any level is loaded. The background container is located
    /// first because the scroll and zoom controllers and SetUpManagerRelationships all reference
    /// it. Managers are created before SetUpManagerRelationships, which wires them to each other,
    /// and only after that are the outside events connected.
    /// </summary>
    public void Initialise()
    {
        EnsureBackgroundContainerFound();
        this.EnsureChildFound(ref safeWidget);

        pathCollection = new LevelPathCollection();
        portalPathDataCollection = new LevelPortalPathDataCollection();
        scrollController = new GameWorldScrollController(transform);
        safeWidget = gameObject.GetComponentInChildren<SafeAreaWidget>(true);
        zoomController = new GameWorldZoomController(transform);
        zoomController.ScrollControl = scrollController;
        mouseZoomController = new GameWorldMouseWheelZoomController(transform);
        mouseZoomController.ScrollControl = scrollController;
        depthMan = GetComponent<GameWorldDepthManager>();

        // Create entity managers and register them
        threatManager = new ThreatManager(gameObject.CreateChild("Threats"));
        // Each manager is registered straight after it is created, which fixes the order: threats,
        // towers, tower attacks, sockets, traffic, hubs, portals, collectables, effects, hub
        // virtualisation.
        RegisterEntityManager(threatManager);
        towerManager = new TowerManager(gameObject.CreateChild("Towers"));
        RegisterEntityManager(towerManager);
        towerAttackManager = new TowerAttackManager(gameObject.CreateChild("TowerAttacks"));
        RegisterEntityManager(towerAttackManager);
        towerSocketManager = new TowerSocketManager(gameObject.CreateChild("TowerSockets"));
        RegisterEntityManager(towerSocketManager);
        trafficManager = new TrafficManager(gameObject.CreateChild("Traffic"));
        RegisterEntityManager(trafficManager);
        hubManager = new HubManager(gameObject.CreateChild("Hubs"));
        RegisterEntityManager(hubManager);
        portalManager = new PortalManager(gameObject.CreateChild("Portals"));
        RegisterEntityManager(portalManager);
        collectableManager = new CollectableManager(gameObject.CreateChild("Collectables"));
        RegisterEntityManager(collectableManager);
        gameWorldEffectManager = new GameWorldEffectsManager(gameObject.CreateChild("Effects"));
        RegisterEntityManager(gameWorldEffectManager);
        hubVirtualisationManager = new HubVirtualisationManager(gameObject.CreateChild("HubVirtualisation"));
        RegisterEntityManager(hubVirtualisationManager);

        // Must follow the creation of every manager, since it sets providers and listeners on all
        // of them.
        SetUpManagerRelationships();

        // Set managers' information providers
        trafficManager.PathProvider = pathCollection;
        // virtualisationData is only built in SetLevel, which assigns the traffic manager's
        // Virtualisation again once the data exists.
        trafficManager.Virtualisation = virtualisationData;
        trafficManager.HubInfo = HubInformationProvider;

        scrollController.BackgroundInformationProvider = backgroundContainer;
        scrollController.WorldCoordinateSystem = this;
        // All three controllers feed the same movement event, so listeners see scrolling, pinch
        // zoom and wheel zoom alike, as eScrollInteractionType values.
        scrollController.OnWorldMovement.AddListener(onWorldMovementEvent.Trigger);

        zoomController.BackgroundInformationProvider = backgroundContainer;
        zoomController.WorldCoordinateSystem = this;
        zoomController.OnWorldMovement.AddListener(onWorldMovementEvent.Trigger);

        mouseZoomController.BackgroundInformationProvider = backgroundContainer;
        mouseZoomController.WorldCoordinateSystem = this;
        mouseZoomController.OnWorldMovement.AddListener(onWorldMovementEvent.Trigger);

        // Besides the coordinate system, the collectable manager also gets the safe area widget
        // and socket information.
        collectableManager.SafeWidget = safeWidget;
        collectableManager.WorldCoordinateSystem = this;
        collectableManager.SocketInfo = towerSocketManager;

        // Connect my events
        threatManager.OnThreatReachedHub.AddListener(ThreatReachedHub);
        // Kills and hub arrivals go through local handlers that also trigger effects and sounds;
        // the stop-infecting and spawn events are forwarded straight to the public events.
        threatManager.OnThreatKilledByTower.AddListener(HandleThreatKilledByTower);
        threatManager.OnThreatStoppedInfectingHub.AddListener(onThreatStoppedInfectingHubEvent.Trigger);
        threatManager.OnThreatWasSpawnedEvent.AddListener(onThreatWasSpawnedEvent.Trigger);
        // Portal arrivals are resolved in HandleTrafficReachedPortal, because the outcome depends
        // on portal settings and can spawn a threat.
        trafficManager.OnTrafficReachedPortal.AddListener(HandleTrafficReachedPortal);
        trafficManager.OnTrafficTeleported.AddListener(HandleTrafficTeleportedEvent);
        trafficManager.OnTrafficWasSpawnedEvent.AddListener(onTrafficWasSpawnedEvent.Trigger);
        // Trashed traffic has three listeners, added in this order: the public event, then the
        // tower manager, then the tower attack manager.
        trafficManager.OnTrafficTrashedByTower.AddListener(onTrafficTrashedByTowerEvent.Trigger);
        trafficManager.OnTrafficTrashedByTower.AddListener(towerManager.HandleTrafficTrashedByTower);
        trafficManager.OnTrafficTrashedByTower.AddListener(towerAttackManager.HandleTrafficTrashedByTower);
    }

    /// <summary>
    /// Loads one level into the managers that Initialise created. The background is shown first
    /// because it sets the world scale and tells the scroll and zoom controllers that the bounds
    /// changed. Then paths and portal path data are added, sockets, portals and hubs are created,
    /// and the virtualisation data is built from the same LevelData and passed on. Pools are filled
    /// last. Clear empties what this method fills.
    /// </summary>
    public void SetLevel(int zLevelId)
    {
        // This one LevelData object supplies the paths, sockets, portals, hubs and the
        // virtualisation build below.
        LevelData data = SingletonMonoBehaviour<DataLibrary>.Instance.GetLevelData(zLevelId);

        ShowNewBackground(zLevelId);

        // Set paths and update managers
        pathCollection.Add(data.Paths);
        portalPathDataCollection.Add(data.PortalPathData);
        towerSocketManager.CreateSockets(data.Sockets);
        portalManager.CreatePortals(data.Portals);
        hubManager.CreateHubs(data.Hubs);
        virtualisationData = LevelVirtualisationDataCollection.Build(data);
        trafficManager.Virtualisation = virtualisationData;
        // The hub virtualisation manager needs its path and hub information set before
        // CreateVirtualisationEffects reads the new data.
        hubVirtualisationManager.PathInfo = pathCollection;
        hubVirtualisationManager.HubInfo = hubManager;
        hubVirtualisationManager.CreateVirtualisationEffects(virtualisationData);

        //Force all class to pre-allocate object pools, so as to avoid a later spike in memroy usage
        collectableManager.PreAllocate();
        // The tower and tower attack managers take a named preallocation flag; the other three are
        // called without arguments.
        threatManager.PreAllocate();
        towerManager.PreAllocate(zPreallocation: true);
        towerAttackManager.PreAllocate(zPreallocation: true);
        trafficManager.PreAllocate();
    }

    /// <summary>
    /// Undoes SetLevel in this order: it empties both path collections, clears each registered
    /// manager in registration order, drops listeners, destroys the background and resets the depth
    /// manager. The manager objects themselves and the static scale factors are kept.
    /// </summary>
    public void Clear()
    {
        // Clear paths
        pathCollection.Clear();
        portalPathDataCollection.Clear();

        // Clear entity managers
        foreach (IWorldEntityManager entityManager in entityManagers)
        {
            entityManager.Clear();
        }

        // Clear listeners
        RemoveAllEventListeners();

        RemoveOldBackground();

        depthMan.Clear();
    }

    private void RemoveOldBackground()
    {
        backgroundContainer.DestroyBackground();
    }

    private void RemoveAllEventListeners()
    {
        this.SuperRemoveAll();
    }

    /// <summary>
    /// Advances the world by one fixed step. Each manager updates its entities in registration
    /// order, so threats are updated before towers and tower attacks before traffic. After that the
    /// zoom, wheel zoom and scroll controllers update, in that order.
    /// </summary>
    public void DoGameFixedUpdate(float zDeltaTime)
    {
        BeginSample("FixedUpdate");

        // Update entity managers
        foreach (IWorldEntityManager entityManager in entityManagers)
        {
            // BeginSample and EndSample have empty bodies, so these labels only mark sections,
            // although the label string is still built for each manager on every step.
            BeginSample("FixedUpdate _ " + entityManager.ToString());
            entityManager.UpdateEntities(zDeltaTime);
            EndSample();
        }

        // The camera controllers run after all entities in the same step, and in a different order
        // from DoPausedGameUpdate, which updates scroll first.
        zoomController.UpdateState(zDeltaTime);
        mouseZoomController.UpdateState(zDeltaTime);
        scrollController.UpdateState(zDeltaTime);

        EndSample();

    }

    /// <summary>
    /// Runs PostUpdateEntities on every manager in registration order with the same step time; the
    /// caller decides when this runs relative to DoGameFixedUpdate.
    /// </summary>
    public void DoGamePostFixedUpdate(float zDeltaTime)
    {
        BeginSample("PostFixedUpdate");

        foreach (IWorldEntityManager entityManager in entityManagers)
        {
            entityManager.PostUpdateEntities(zDeltaTime);
        }

        EndSample();
    }

    /// <summary>
    /// Calls UpdateEntitiesDepths on every registered manager, in registration order.
    /// </summary>
    public void DoUpdateEntitiesDepths(float dt)
    {
        BeginSample("UpdateEntitiesDepths");

        foreach (IWorldEntityManager entityManager in entityManagers)
        {
            entityManager.UpdateEntitiesDepths();
        }

        EndSample();
    }

    /// <summary>
    /// Registers all ten managers with the animation timer. The hub, portal and hub virtualisation
    /// managers go through ForceRegisterEntityManager with their controller type given explicitly;
    /// the others use RegisterEntityManager.
    /// </summary>
    public void RegisterAnimationUpdate(AnimationTimer timer)
    {
        timer.RegisterEntityManager(trafficManager);
        timer.RegisterEntityManager(towerAttackManager);
        timer.RegisterEntityManager(threatManager);
        timer.RegisterEntityManager(towerManager);
        timer.RegisterEntityManager(towerSocketManager);
        timer.ForceRegisterEntityManager<HubController>(hubManager);
        timer.ForceRegisterEntityManager<PortalController>(portalManager);
        timer.RegisterEntityManager(collectableManager);
        timer.RegisterEntityManager(gameWorldEffectManager);
        timer.ForceRegisterEntityManager<GameWorldHubVirtualisationController>(hubVirtualisationManager);
    }

    /// <summary>
    /// Used while the game is paused. Only effects and collectables keep updating, driven by
    /// Unity's frame time instead of a fixed step, and the camera controllers move only when the
    /// caller allows it.
    /// </summary>
    public void DoPausedGameUpdate(bool zAllowScrollUpdate)
    {
        if (zAllowScrollUpdate)
        {
            scrollController.UpdateState(Time.deltaTime);
            zoomController.UpdateState(Time.deltaTime);
            mouseZoomController.UpdateState(Time.deltaTime);
        }
        // Effects and collectables update even when scrolling is turned off.
        gameWorldEffectManager.UpdateEntities(Time.deltaTime);
        collectableManager.UpdateEntities(Time.deltaTime);
    }

    #region Private Methods

    private void EnsureBackgroundContainerFound()
    {
        this.EnsureChildFound(ref backgroundContainer);
    }

    /// <summary>
    /// Connects the managers to one another: which providers each one reads and which events flow
    /// between them. Tower launches go to the attack manager. Its hits and slows go to threats, and
    /// its hit, mark and judge results go to traffic. New towers are reported to the socket
    /// manager. Taps are republished as the public tapped events, and presses become world-press
    /// events.
    /// </summary>
    private void SetUpManagerRelationships()
    {
        // Tower Manager
        towerManager.ThreatInformationProvider = threatManager;
        towerManager.TrafficInformationProvider = trafficManager;
        towerManager.SocketInformationProvider = towerSocketManager;

        // Threat Manager
        threatManager.PathProvider = pathCollection;

        // Tower Attack Manager
        towerAttackManager.ThreatInformationProvider = threatManager;
        towerAttackManager.TrafficInformationProvider = trafficManager;
        towerAttackManager.TowerInformationProvider = towerManager;

        // The effects manager converts positions through this object and reads paths and hub
        // information.
        gameWorldEffectManager.WorldCoordinateSystem = this;
        gameWorldEffectManager.PathInfo = pathCollection;
        gameWorldEffectManager.HubInfo = hubManager;

        // Connect managers with events
        // Tower Manager
        towerManager.OnTowerLaunchAttack.AddListener(towerAttackManager.HandleTowerLaunchAttackEvent);
        towerAttackManager.OnAttackHitThreat.AddListener(threatManager.HandleTowerAttackHitThreatEvent);
        towerAttackManager.OnAttackSlowThreat.AddListener(threatManager.HandleTowerAttackSlowThreatEvent);
        towerAttackManager.OnAttackHitTraffic.AddListener(trafficManager.HandleTowerAttackHitTrafficEvent);
        towerAttackManager.OnAttackMarkTraffic.AddListener(trafficManager.HandleTowerAttackMarkTrafficEvent);
        towerAttackManager.OnAttackJudgeTraffic.AddListener(trafficManager.HandleTowerAttackJudgeTrafficEvent);

        towerManager.OnTowerCreated.AddListener(towerSocketManager.HandleTowerCreatedEvent);

        towerManager.OnEntityTapped.AddListener(onTowerTappedEvent.Trigger);
        towerSocketManager.OnEntityTapped.AddListener(onSocketTappedEvent.Trigger);
        hubManager.OnEntityTapped.AddListener(onHubTappedEvent.Trigger);
        portalManager.OnEntityTapped.AddListener(onPortalTappedEvent.Trigger);
        collectableManager.OnEntityTapped.AddListener(onCollectableTappedEvent.Trigger);

        // these 'Pressed' events are a bit lazy, but they will do for now
        towerManager.OnEntityPressed.AddListener(HandleEntityPressedEvent);
        towerSocketManager.OnEntityPressed.AddListener(HandleEntityPressedEvent);
        hubManager.OnEntityPressed.AddListener(HandleEntityPressedEvent);
        portalManager.OnEntityPressed.AddListener(HandleEntityPressedEvent);

        //hack against all rules of responsibility
        backgroundContainer.OnBackgroundPressed.AddListener(HandleBackgroundPressedEvent);
    }

    /// <summary>
    /// Converts an in-world position to screen pixels: first to global space through this
    /// transform, then through NGUI's main UI camera. The depth component of the screen point is
    /// dropped.
    /// </summary>
    public Vector2 InWorldToScreen(Vector2 zInWorldPosition)
    {
        Vector3 positionInGlobal = InWorldToGlobal(zInWorldPosition);
        Vector3 screenPos = UICamera.mainCamera.WorldToScreenPoint(positionInGlobal);
        return new Vector2(screenPos.x, screenPos.y);
    }

    /// <summary>
    /// Maps an in-world position into NGUI-local space using only localScale and the local
    /// position, so any rotation on the transform is ignored. Example: with scale 0.5 and local
    /// position (100, 0), the in-world point (200, 40) becomes (100, 20) plus (100, 0), which is
    /// (200, 20).
    /// </summary>
    public Vector2 InWorldToNgui(Vector2 zInWorldPosition)
    {
        Vector2 result = Vector2.Scale(zInWorldPosition, new Vector2(transform.localScale.x, transform.localScale.y)) + transform.GetLocalPosition2D();
        return result;
    }

    /// <summary>
    /// The Vector2 is widened with z = 0, which for ScreenToWorldPoint means zero distance from the
    /// camera; only x and y are returned.
    /// </summary>
    public Vector2 InScreenToGlobal(Vector2 zInScreenPosition)
    {
        Vector3 pos = UICamera.mainCamera.ScreenToWorldPoint(zInScreenPosition);
        return pos;
    }

    /// <summary>
    /// Inverse of InWorldToNgui: it subtracts the local position, then divides by each scale
    /// component. Continuing the example, (200, 20) minus (100, 0) is (100, 20), and times (2, 2)
    /// that gives (200, 40). Each scale component must be nonzero.
    /// </summary>
    public Vector2 NguiToInWorld(Vector2 zNguiPosition)
    {
        Vector2 result = Vector2.Scale(new Vector2(1/transform.localScale.x, 1/transform.localScale.y), zNguiPosition - transform.GetLocalPosition2D());
        return result;
    }

    /// <summary>
    /// Unlike InWorldToNgui, this uses the full transform, including rotation and parent
    /// transforms.
    /// </summary>
    public Vector3 InWorldToGlobal(Vector2 zPositionInWorld)
    {
        return transform.TransformPoint(zPositionInWorld);
    }

    /// <summary>
    /// The local point is cut down to x and y by the implicit conversion from Vector3 to Vector2.
    /// </summary>
    public Vector2 GlobalToInWorld(Vector3 zGlobalPosition)
    {
        return transform.InverseTransformPoint(zGlobalPosition);
    }

    /// <summary>
    /// Republishes the kill first, then lets the effects manager react, then plays one of two
    /// sounds: a dedicated sound for TROJAN and HOT_TROJAN, and the general kill sound for every
    /// other type.
    /// </summary>
    public void HandleThreatKilledByTower(ThreatKilledByTowerEvent zEvent)
    {
        onThreatKilledByTowerEvent.Trigger(zEvent);
        gameWorldEffectManager.HandleThreatKilledByTower(zEvent);
        if (zEvent.threatType == eThreatType.TROJAN ||
            zEvent.threatType == eThreatType.HOT_TROJAN)
        {
            SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("TROJAN_Killed", String.Empty);
        }
        else
        {
            SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("threatKilled", String.Empty);
        }
    }

    /// <summary>
    /// Routes a wave spawn by the runtime type of its spawn information. Traffic receives the wave
    /// index, threats do not, and any other type is ignored.
    /// </summary>
    public void HandleWaveSpawnEvent(WaveSpawnEvent zEvent)
    {
        if (zEvent.spawnInformation is TrafficSpawnInformation)
        {
            TrafficSpawnInformation trafficInfo = zEvent.spawnInformation as TrafficSpawnInformation;
            trafficManager.SpawnTraffic(trafficInfo, zEvent.waveIndex);
        }

        if (zEvent.spawnInformation is ThreatSpawnInformation)
        {
            ThreatSpawnInformation threatInfo = zEvent.spawnInformation as ThreatSpawnInformation;
            threatManager.TrySpawnThreat(threatInfo);
        }
    }

    /// <summary>
    /// Takes a request from outside and only republishes it as the public purchase-request event;
    /// the tower is actually created in HandleTowerPurchaseSucceeded.
    /// </summary>
    public void HandleTowerPurchaseRequest(TowerPurchaseEvent zEvent)
    {
        // A purchase is only forwarded while the socket is empty (INACTIVE). Otherwise it is logged, and no
        // event is raised.
        if (towerSocketManager.GetSocketStateWithEntityUid(zEvent.socketUid) == eTowerSocketState.INACTIVE)
        {
            // after adding cost information to TowerPurchaseEvent creation when the game starts,
            // we now have to recreate the TowerPurchaseEvent, since the UI doesn’t know the cost
            TowerPurchaseEvent info = new TowerPurchaseEvent(zEvent.socketUid, zEvent.towerType, zEvent.towerCost);
            onTowerPurchaseRequestEvent.Trigger(info);
        }
        else
        {
            UnityDebugLog.Log("Socket Already in Use!");
        }
    }

    /// <summary>
    /// Builds the tower on the requested socket and records it in player stats. No socket state
    /// check is made here; that check happens in HandleTowerPurchaseRequest.
    /// </summary>
    public void HandleTowerPurchaseSucceeded(TowerPurchaseEvent zEvent)
    {
        towerManager.CreateTower(zEvent.towerType, zEvent.socketUid);
        SingletonMonoBehaviour<PlayerGameStats>.Instance.RecordTowerBuilt(zEvent.towerType);
    }

    private void RecordUnauthorisedUserTrafficBlocked(bool zUniformBlocked, bool zDeviceBlocked)
    {
        SingletonMonoBehaviour<PlayerGameStats>.Instance.RecordBlockedUnauthorisedUserTraffic(zUniformBlocked, zDeviceBlocked);
    }

    /// <summary>
    /// Decides what happens when traffic reaches a portal. The action starts as ALLOW, and only
    /// user traffic can be blocked, which happens when the user portal rejects its device or its
    /// uniform. A concealed threat in allowed traffic is spawned. The outcome is then sent to the
    /// portal that owns the path, if one is found, and published with both the taken and the
    /// correct action.
    /// </summary>
    public void HandleTrafficReachedPortal(TrafficReachedGateEvent zEvent)
    {
        eTrafficPortalAction action = eTrafficPortalAction.ALLOW;

        eTrafficPortalAction idealAction = zEvent.correctAction;
        eUserDevice userDevice = eUserDevice.NONE;

        // Block user traffic if portal user dress/device levels are too high
        if(zEvent is UserTrafficReachedPortalEvent)
        {
            UserTrafficReachedPortalEvent userEvent = zEvent as UserTrafficReachedPortalEvent;
            userDevice = userEvent.userDevice;
            // Both checks are evaluated, even when the first one already blocks, so the stats call
            // below receives both reasons.
            bool deviceBlocked = !portalManager.UserPortalAllowsDevice(userEvent.userDevice);
            bool uniformBlocked = !portalManager.UserPortalAllowsUniform(userEvent.userUniform);
            bool isBlocked = deviceBlocked || uniformBlocked;
            if(isBlocked)
            {
                SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShotVariation("userPortalReaction", "blockedUserTraffic");
                action = eTrafficPortalAction.BLOCK;
                // Stats record a block only when the correct action was ALLOW; blocks of traffic
                // whose correct action was not ALLOW are not counted here.
                if(idealAction == eTrafficPortalAction.ALLOW)
                    RecordUnauthorisedUserTrafficBlocked(uniformBlocked, deviceBlocked);
            }
        }
		// Play spawn sound for any traffic containing concealed threat
		else if(zEvent.concealedThreatType != eThreatType.NONE)
        {
			// Reached only for non-user traffic, which is never blocked in this method, so the
			// concealed threat always spawns below in this case.
			SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("concealedThreatSpawn", String.Empty);
        }

        // If portal didn't block user traffic then pass concealed threats through
        if(action == eTrafficPortalAction.ALLOW && zEvent.concealedThreatType != eThreatType.NONE)
        {
            // Example: a user with an allowed device and uniform who carries a concealed threat
            // keeps the action at ALLOW, so a threat spawns on the concealed threat's path with
            // the traffic's wave index and type. Had the device been rejected, no threat would
            // spawn.
            TrafficThreatSpawnInformation threatInfo = new TrafficThreatSpawnInformation(zEvent.concealedThreatType, zEvent.concealedThreatPathId, zEvent.waveIndex, zEvent.trafficType);
            threatManager.TrySpawnThreat(threatInfo);
        }

        TrafficResolvedAtPortalEvent eventInfo = new TrafficResolvedAtPortalEvent();
        eventInfo.actionTaken = action;
        eventInfo.correctAction = idealAction;
        eventInfo.containedThreat = zEvent.concealedThreatType;
        eventInfo.trafficType = zEvent.trafficType;
        eventInfo.deviceType = userDevice;
        // Null when the traffic's path has no portal type in the portal path data; the portal uid
        // then stays invalid and no portal is informed.
        ePortalType? portalCategory = portalPathDataCollection.GetPortalTypeForPath(zEvent.pathId);

        int portalEntityUid = SimpleUid.InvalidUid;
        if (portalCategory.HasValue)
        {
            portalEntityUid = portalManager.GetPortalUidByType(portalCategory.Value);
        }

        if (SimpleUid.IsValid(portalEntityUid))
        {
            ePortalExitType portalExit = ePortalExitType.NONE;
            // A concealed threat takes precedence, so traffic carrying one exits as THREAT even
            // when it is user traffic. Only threat-free user traffic whose correct action is ALLOW
            // exits as GOOD_USER; everything else stays NONE.
            if (zEvent.concealedThreatType != eThreatType.NONE)
            {
                portalExit = ePortalExitType.THREAT;
            }
            else if (eventInfo.correctAction == eTrafficPortalAction.ALLOW && zEvent.trafficType == eTrafficType.USER)
            {
                portalExit = ePortalExitType.GOOD_USER;
            }
            // The portal is told the action actually taken, which can differ from the correct one.
            portalManager.InformPortalOfAction(portalEntityUid, action, portalExit);
            // Only USER portals report an upgrade level; for other portal types,
            // portalUpgradedState keeps its default.
            if (portalCategory.Value == ePortalType.USER)
            {
                eventInfo.portalUpgradedState = portalManager.GetUserPortalUpgradeLevelByEntityUid(portalEntityUid);
            }
        }

        eventInfo.posInWorld = zEvent.posInWorld;
        // Listeners receive the event before the effects manager does.
        onTrafficResolvedAtPortalEvent.Trigger(eventInfo);
        gameWorldEffectManager.HandleTrafficResolvedAtPortalEvent(eventInfo);
    }

    public void HandleTowerUpgradeSucceeded(TowerUpgradeEvent zEvent)
    {
        towerManager.UpgradeTower(zEvent.entityUid, zEvent.upgradeType);
    }

    /// <summary>
    /// Upgrades the hub, then lets the virtualisation manager react to the same event, then plays
    /// the upgrade sound.
    /// </summary>
    public void HandleHubUpgradeSucceeded(HubUpgradeEvent zEvent)
    {
        hubManager.UpgradeHub(zEvent.entityUid, zEvent.upgradeType);
        hubVirtualisationManager.HandleHubUpgradeEvent(zEvent);
        SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("upgradeHub", string.Empty);
    }

    public void HandleUserPortalPolicyChangeSucceeded(UserPortalPolicyEvent zEvent)
    {
        portalManager.SetUserPortalPolicy(zEvent.policyType, zEvent.newPolicyValue);
    }

    public void HandleUserPortalUpgradeSucceeded(UserPortalUpgradeEvent zEvent)
    {
        portalManager.UpgradeUserPortal(zEvent);
        SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("upgradeUserPortal", string.Empty);
    }

    /// <summary>
    /// Only the scroll controller takes part in drags; zoom starts go through
    /// HandleWorldStartZoomEvent.
    /// </summary>
    public void HandleWorldStartDragEvent(WorldInputEvent zEvent)
    {
        scrollController.HandleStartDraggingWorld(zEvent);
    }

    public void HandleWorldStartZoomEvent(WorldMultipleInputEvent zEvent)
    {
        //Both zoom and scroll controllers are handling this event as the latter is needed to help pivot the zoom controller.
        scrollController.HandleStartZoomingWorld(zEvent);
        zoomController.HandleStartZoomingWorld(zEvent);
    }

    public void HandleTowerAttackRangeVisibilityToggleEvent(TowerToggleAttackRangeVisibilityEvent zEvent)
    {
        towerManager.ToggleAttackRangeVisibility(zEvent.towerUid, zEvent.makeVisible);
    }

    /// <summary>
    /// Hands the target in-world position to the scroll controller as an automatic scroll point.
    /// </summary>
    public void HandleScriptedScrollPoint(ScriptedScrollPointEvent zEvent)
    {
        scrollController.SetAutoScrollPoint(zEvent.InWorldPosition);
    }

    /// <summary>
    /// Presses on towers, sockets, hubs and portals, and presses on the background, all end in
    /// SendWorldPressedEvent.
    /// </summary>
    private void HandleEntityPressedEvent(WorldEntityEvent zEvent)
    {
        SendWorldPressedEvent();
    }

    private void HandleBackgroundPressedEvent()
    {
        SendWorldPressedEvent();
    }

    public void HandleHubInfectionLevelChangeEvent(HubInfectionLevelChangeEvent zEvent)
    {
        hubManager.UpdateHubInfectionLevel(zEvent);
    }

    /// <summary>
    /// Passes the hacker spawn list from the pre-wave data to the threat manager.
    /// </summary>
    public void HandlePreWaveDataShareEvent(PreWaveDataShareEvent zEvent)
    {
        threatManager.SetHackerSpawnList(zEvent.hackerSpawnList);
    }

    /// <summary>
    /// Spawns the collectable at the given position, then plays a drop sound only for
    /// PRODUCTIVITY_GLOBULE or SECURITY_GLOBULE; other types spawn without a sound.
    /// </summary>
    public void HandleCollectableSpawnRequest(CollectableSpawnRequestEvent zEvent)
    {
        collectableManager.SpawnCollectable(zEvent.CollectableType, zEvent.PosInWorld);
        if(zEvent.CollectableType == eCollectableType.PRODUCTIVITY_GLOBULE)
        {
            SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("productivityPointDrop", String.Empty);
        }
        else if(zEvent.CollectableType == eCollectableType.SECURITY_GLOBULE)
        {
            SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("securityPointDrop", String.Empty);
        }
    }

    /// <summary>
    /// Marks the collectable as collected and lets the effects manager react to the same event.
    /// </summary>
    public void HandleCollectableCollected(CollectableEvent zEvent)
    {
        collectableManager.MarkCollectableAsCollected(zEvent.collectableUid);
        gameWorldEffectManager.HandleCollectableCollected(zEvent);
    }

    /// <summary>
    /// Receives teleport events from the traffic manager, republishes them first, and then passes
    /// them to the hub virtualisation manager.
    /// </summary>
    public void HandleTrafficTeleportedEvent(TrafficTeleportedEvent zEvent)
    {
        onTrafficTeleportedEvent.Trigger(zEvent);
        hubVirtualisationManager.HandleTrafficTeleportedEvent(zEvent);
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Turns a press into a world input event based on the touch count. With exactly one touch, the
    /// press point comes from NGUI's last raycast hit and is converted into this object's local
    /// space. With two or more touches, each finger's screen position is collected in touch order.
    /// With zero touches, such as a mouse press where Unity reports no touch, nothing is raised.
    /// </summary>
    private void SendWorldPressedEvent()
    {
        int multitouchCount = Input.touchCount;

        if (multitouchCount == 1)
        {
            // Non multi-touch
            Vector3 posInGlobal = UICamera.lastHit.point;
            // Same conversion as GlobalToInWorld, done inline.
            Vector2 posInWorld = transform.InverseTransformPoint(posInGlobal);
            onWorldPressedEvent.Trigger(new WorldInputEvent(posInWorld));
        }
        else if (multitouchCount > 1)
        {
            // Multi-touch
            WorldMultipleInputEvent eventInfo = new WorldMultipleInputEvent();
            for (int i = 0; i < multitouchCount; ++i)
            {
                // These positions stay in screen pixels; unlike the single-touch case, they are
                // not converted to world space.
                Vector2 fingerPositionOnScreen = Input.touches[i].position;
                eventInfo.positionsOnScreen.Add(fingerPositionOnScreen);
            }

            onWorldMultipleInputEvent.Trigger(eventInfo);
        }
    }

    /// <summary>
    /// Only Initialise calls this, so the list holds the ten managers in creation order.
    /// </summary>
    private void RegisterEntityManager(IWorldEntityManager zEntityManager)
    {
        entityManagers.Add(zEntityManager);
    }

    /// <summary>
    /// Order matters here. The background must be displayed before ScaleWorldToFitBackground reads
    /// its width, and the scroll and zoom controllers are told about the change after the scale is
    /// set. The depth manager's PostLoad runs last.
    /// </summary>
    private void ShowNewBackground(int zLevelId)
    {
        backgroundContainer.DisplayBackground(zLevelId);
        ScaleWorldToFitBackground();
        scrollController.HandleBackgroundChanged();
        zoomController.HandleBackgroundChanged();

        depthMan.PostLoad();
    }

    /// <summary>
    /// Scales the world so the background's width fills the NGUI width; for example, a background
    /// twice that width gives 0.5. On screens whose diagonal is below the threshold constant, the
    /// scale is multiplied by the small-screen factor, while minScaleFactor keeps the fitted value.
    /// Unity's Screen.dpi reports 0 when the density is unknown, and in that case no small-screen
    /// adjustment is made.
    /// </summary>
    private void ScaleWorldToFitBackground()
    {
        scaleFactor = GameConstants.NGUI_WIDTH / backgroundContainer.BackgroundWidth;
        minScaleFactor = scaleFactor;

        float dpi = Screen.dpi;
        if (dpi > 0)
        {
            // The diagonal in inches is the pixel diagonal divided by dpi: 1920 by 1080 pixels is
            // about 2203 pixels, which at 400 dpi is about 5.5 inches.
            float diagInInches = new Vector2(Screen.width, Screen.height).magnitude / dpi;
            UnityDebugLog.Log("screen is " + diagInInches + " inches diag");

            bool tinyScreenDevice = diagInInches < GameConstants.SMALLEST_SCREEN_DIAGONAL_INCHES_THAT_DOESNT_ZOOM;
            if (tinyScreenDevice)
            {
                scaleFactor *= GameConstants.SMALL_SCREEN_ZOOM_FACTOR;
            }
        }

        // Applies a uniform scale on all three axes; the coordinate conversions above read this
        // localScale.
        this.transform.localScale = Vector3.one * scaleFactor;
    }

    /// <summary>
    /// Republishes a threat reaching a hub, then lets the effects manager handle the infection.
    /// </summary>
    private void ThreatReachedHub(ThreatInfectingHubEvent zEvent)
    {
		onThreatReachedHubEvent.Trigger(zEvent);
		gameWorldEffectManager.HandleThreatInfectingHub(zEvent);
    }

    /// <summary>
    /// Both bodies are empty, so the paired profiling calls throughout this class have no effect as
    /// written.
    /// </summary>
    private void BeginSample(string sample) {}
    private void EndSample() {}

    #endregion
}
