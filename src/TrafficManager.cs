/*
 * Owns all live traffic controllers for a level and routes their events outward. Each update it
 * feeds every controller the path named by its current PathId, lets the base manager run, then
 * drives looping movement audio from how many email, web and user items exist. Spawning builds
 * controllers through the factory from the shared pool and wires their events to the manager's
 * own. Tower attack events become trash, mark or judge calls looked up by uid. The path,
 * virtualisation and hub providers are injected through setters and must be set before spawning or
 * updating.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


public class TrafficManager : PooledWorldEntityManager<TrafficController>, ITrafficInformationProvider
{
    public TrafficManager(GameObject zEntityContainer)
        : base(zEntityContainer)
    {
    }

    /// <summary>
    /// Used for email and web audio; FADING waits for the sound source to stop before another
    /// fade-in is allowed.
    /// </summary>
    private enum eTrafficMovementAudioState
    {
        NOT_PLAYING,
        PLAYING,
        FADING
    }

    /// <summary>
    /// User audio moves one level per update between silence, walking, marching and heavy marching.
    /// </summary>
    private enum eUserTrafficMovementAudioState
    {
        NONE,
        WALKING,
        MARCHING,
        HEAVY_MARCHING
    }


    public IListenableEvent<TrafficReachedGateEvent> OnTrafficReachedPortal
    {
        get { return onTrafficReachedPortalEvent; }
    }

    public IListenableEvent<TrafficWasSpawnedEvent> OnTrafficWasSpawnedEvent
    {
        get { return onTrafficWasSpawned; }
    }

    public IListenableEvent<TrafficTrashedByTowerEvent> OnTrafficTrashedByTower
    {
        get { return onTrafficTrashedByTowerEvent; }
    }

    public IListenableEvent<TrafficTeleportedEvent> OnTrafficTeleported
    {
        get { return onTrafficTeleported; }
    }

    public IListenableEvent<eTrafficType> OnTrafficHandbookAlert
    {
        get { return onTrafficHandbookAlert; }
    }


    public override void UpdateEntities(float zDeltaTime)
    {
        foreach (TrafficController traffic in AllEntities)
        {
            // The path is looked up on every update rather than cached, so a path change from
            // virtualisation takes effect on the next update.
            IFollowablePath path = pathProvider.GetPath(traffic.Traffic.PathId);
            traffic.UpdateState(zDeltaTime, path);
        }

        base.UpdateEntities(zDeltaTime);
        // Audio counts are taken after the base pass, so they reflect whatever entities it leaves
        // in place.
        UpdateTrafficAudio();
    }


    #region traffic utilities



    public void SpawnTraffic(TrafficSpawnInformation zSpawnInformation, int zWaveIndex)
    {
        // Passing the manager's pool lets the factory reuse an idle controller of the same prefab
        // and take it out of the pool.
        TrafficController traffic = TrafficFactory.Build(zSpawnInformation, zWaveIndex, entityPool);
        traffic.gameObject.Reparent(entityContainer);
        // Per-controller events are forwarded to the manager's events so listeners subscribe once
        // rather than once per item. DestroyEntity removes these listeners again.
        traffic.OnTrafficReachedPortal.AddListener(onTrafficReachedPortalEvent.Trigger);
        traffic.OnTrafficTrashedByTower.AddListener(onTrafficTrashedByTowerEvent.Trigger);
        // End-of-path stays internal, because the manager itself decides between a gate arrival
        // and a teleport.
        traffic.OnTrafficReachedEndOfPath.AddListener(HandleTrafficReachedEndOfPath);

        IFollowablePath path = pathProvider.GetPath(traffic.Traffic.PathId);
        // Places the new item at its starting progress before its first update; the step value
        // only affects the nextPosition lookahead.
        traffic.RefreshPosition(path, 0.033f);

        GameWorldDepthManager.EstimateDepth(traffic.gameObject);

        RegisterNewEntity(traffic);
        onTrafficWasSpawned.Trigger(new TrafficWasSpawnedEvent(zSpawnInformation.TrafficType, zSpawnInformation.ConcealedThreatType));

        // The count is read before recording, so zero means this is the first sighting of the
        // type, and the handbook alert fires only then.
        int numSightingsOfType = Player.Data.progress.GetNumTrafficSightings(zSpawnInformation.TrafficType);
        Player.Data.progress.RecordTrafficSighting(zSpawnInformation.TrafficType);
        if (numSightingsOfType == 0)
        {
            onTrafficHandbookAlert.Trigger(zSpawnInformation.TrafficType);
        }
    }

    /// <summary>
    /// Returns controllers of one traffic type inside an elliptical range around zPosition that
    /// ordinary towers may still mark. The list is empty when none qualify.
    /// </summary>
    public List<ITargetableEntity> FindAllTargetableTraffic(eTrafficType zTrafficType, Vector2 zPosition, float zRadius)
    {
        List<ITargetableEntity> targetableEntities = ListUtil.NewList<ITargetableEntity>();

        foreach (TrafficController eachEntity in AllEntities)
        {
            if (eachEntity.Traffic.TrafficType != zTrafficType)
                continue;
            if (!eachEntity.IsTargetable)
                continue;

            if (UnityVectorHelper.ArePointsWithinEllipticalRange(zPosition, zRadius, GameConstants.ELLIPSE_RANGE_FACTOR,
                eachEntity.transform.GetLocalPosition2D()))
            {
                targetableEntities.Add(eachEntity);
            }
        }

        return targetableEntities;
    }

    /// <summary>
    /// Runs the same search under the upgraded-tower rule, which can also return marked traffic
    /// that has been judged and holds a hot threat.
    /// </summary>
    public List<ITargetableEntity> FindTargetableTrafficForUpgradedTower(eTrafficType zTrafficType, Vector2 zPosition, float zRadius)
    {
        List<ITargetableEntity> targetableEntities = ListUtil.NewList<ITargetableEntity>();

        foreach (TrafficController eachEntity in AllEntities)
        {
            if (eachEntity.Traffic.TrafficType != zTrafficType)
                continue;
            if (!eachEntity.IsTargetableByUpgradedTower)
                continue;

            if (UnityVectorHelper.ArePointsWithinEllipticalRange(zPosition, zRadius, GameConstants.ELLIPSE_RANGE_FACTOR,
                eachEntity.transform.GetLocalPosition2D()))
            {
                targetableEntities.Add(eachEntity);
            }
        }

        return targetableEntities;
    }


    /// <summary>
    /// Returns true as soon as any live controller belongs to the wave, and false for an empty
    /// manager.
    /// </summary>
    public bool TrafficFromWaveExists(int zWaveIndex)
    {
        foreach (TrafficController traffic in AllEntities)
        {
            if (traffic.Traffic.WaveIndex == zWaveIndex)
            {
                return true;
            }
        }
        return false;
    }

    public void TrafficFromAnotherWave(int zWaveIndex)
    {
        // Logs the wave index of every live item.
        foreach (TrafficController traffic in AllEntities)
        {
            UnityDebugLog.Log("TRAFFIC IN LIST: " + traffic.Traffic.WaveIndex);
        }
    }
    #endregion

    #region public IObserverTrafficController members

    public Vector2 GetTrafficPosition(int zTrafficUid)
    {
        return GetEntityPosition(zTrafficUid);
    }

    /// <summary>
    /// Returns false both for an unknown uid and for traffic that has left the FOLLOWING_PATH
    /// state.
    /// </summary>
    public bool TrafficStillTravelling(int zTrafficUid)
    {
        TrafficController traffic = FindEntityWithUid(zTrafficUid);

        return traffic != null && traffic.Traffic.State == eTrafficState.FOLLOWING_PATH;
    }

    public bool TrafficConcealsThreat(int zTrafficUid)
    {
        TrafficController traffic = FindEntityWithUid(zTrafficUid);

        // Returns false for an unknown uid as well as for traffic whose concealed threat is NONE.
        return traffic != null && traffic.Traffic.ConcealedThreatType != eThreatType.NONE;
    }

    #endregion

    public void HandleTowerAttackHitTrafficEvent(TowerAttackHitTrafficEvent zAttackHitEvent)
    {
        TrafficController traffic = FindEntityWithUid(zAttackHitEvent.targetUid);

        // Ordinary towers trash traffic whose concealed threat is not hot, and only judge traffic
        // with a hot threat. Upgraded towers trash whatever they hit.
        if (!zAttackHitEvent.towerUpgraded)
        {
            if (!Threat.IsThreatTypeHot(traffic.Traffic.ConcealedThreatType))
                traffic.HandleBeingTrashed(zAttackHitEvent);
            else
                traffic.HandleBeingJudged();
        }
        else
        {
            traffic.HandleBeingTrashed(zAttackHitEvent);
        }

    }

    public void HandleTowerAttackMarkTrafficEvent(TowerAttackTrafficEvent zEvent)
    {
        TrafficController traffic = FindEntityWithUid(zEvent.targetUid);

        // The upgraded flag is set before HandleBeingMarked runs, which keeps the
        // questionable-threat sound from playing for upgraded-tower marks.
        if (zEvent.towerUpgraded)
        {
            traffic.HandleBeingMarkedByUpgradedTower();
        }

        traffic.HandleBeingMarked();
    }

    public void HandleTowerAttackJudgeTrafficEvent(TowerAttackTrafficEvent zEvent)
    {
        TrafficController traffic = FindEntityWithUid(zEvent.targetUid);
        traffic.HandleBeingJudged();
    }



    /// <summary>
    /// Traffic teleports only when its path supports virtualisation and the hub tied to that path
    /// has the virtualisation upgrade; if either check fails, it goes to the gate.
    /// </summary>
    private void HandleTrafficReachedEndOfPath(TrafficController zTraffic)
    {
        // check for virtualisation
        string fromPathId = zTraffic.Traffic.PathId.ToString();
        if (!virtualisation.PathSupportsVirtualisation(fromPathId))
        {
            zTraffic.HandleReachedGate();
            return;
        }

        int virtualisationHubIndex = virtualisation.GetVirtualisedPathHubIndex(fromPathId);
        eHubUpgradeType upgradeType = hubInfo.GetHubUpgradeState(virtualisationHubIndex);
        if (upgradeType != eHubUpgradeType.VIRTUALISATION)
        {
            zTraffic.HandleReachedGate();
            return;
        }

        string virtualisedPathId;
        string virtualisedConcealedThreatPathId;
        float virtualisedPathProgress;

        virtualisation.GetVirtualisedPathData(fromPathId, out virtualisedPathId, out virtualisedPathProgress, out virtualisedConcealedThreatPathId);
        // Path and progress are swapped while the state stays FOLLOWING_PATH, so the next update
        // moves the traffic along the virtualised path.
        zTraffic.HandleSetNewPath(virtualisedPathId, virtualisedPathProgress, virtualisedConcealedThreatPathId);
        // The event carries both the old and the new path id, and fromPathId was captured before
        // the swap.
        onTrafficTeleported.Trigger(new TrafficTeleportedEvent(zTraffic.Traffic.TrafficType, zTraffic.Traffic.ConcealedThreatType, fromPathId, virtualisedPathId));
    }

    private void UpdateTrafficAudio()
    {
        UpdateUserTrafficAudio();

        // emails
        int emailTrafficNumber = CountTrafficOfTypeInMap(eTrafficType.EMAIL);
        // Starts the loop when the first email appears; later frames with emails present change
        // nothing.
        if (emailTrafficNumber > 0 && currentEmailMovementAudioState == TrafficManager.eTrafficMovementAudioState.NOT_PLAYING)
        {
            SingletonMonoBehaviour<SoundManager>.Instance.FadeIn("emailsMoving");
            currentEmailMovementAudioState = TrafficManager.eTrafficMovementAudioState.PLAYING;
        }
        else if (emailTrafficNumber <= 0 && currentEmailMovementAudioState == TrafficManager.eTrafficMovementAudioState.PLAYING)
        {
            // Fades out once no emails remain, and the state then waits in FADING.
            SingletonMonoBehaviour<SoundManager>.Instance.FadeOut("emailsMoving");
            currentEmailMovementAudioState = TrafficManager.eTrafficMovementAudioState.FADING;
        }
        else if (currentEmailMovementAudioState == TrafficManager.eTrafficMovementAudioState.FADING &&
                 !SingletonMonoBehaviour<SoundManager>.Instance.IsSourcePlaying("emailsMoving"))
        {
            // Only after the source has actually stopped can a new email restart the fade-in, so
            // emails arriving mid-fade wait until then.
            currentEmailMovementAudioState = TrafficManager.eTrafficMovementAudioState.NOT_PLAYING;
        }

        // web traffic
        int webTrafficNumber = CountTrafficOfTypeInMap(eTrafficType.WEB);
        // Web traffic follows the same three-step cycle with its own sound and state.
        if (webTrafficNumber > 0 && currentWebMovementAudioState == TrafficManager.eTrafficMovementAudioState.NOT_PLAYING)
        {
            SingletonMonoBehaviour<SoundManager>.Instance.FadeIn("trucksMoving");
            currentWebMovementAudioState = TrafficManager.eTrafficMovementAudioState.PLAYING;
        }
        else if (webTrafficNumber <= 0 && currentWebMovementAudioState == TrafficManager.eTrafficMovementAudioState.PLAYING)
        {
            SingletonMonoBehaviour<SoundManager>.Instance.FadeOut("trucksMoving");
            currentWebMovementAudioState = TrafficManager.eTrafficMovementAudioState.FADING;
        }
        else if (currentWebMovementAudioState == TrafficManager.eTrafficMovementAudioState.FADING &&
                 !SingletonMonoBehaviour<SoundManager>.Instance.IsSourcePlaying("trucksMoving"))
        {
            currentWebMovementAudioState = TrafficManager.eTrafficMovementAudioState.NOT_PLAYING;
        }
    }

    private void UpdateUserTrafficAudio()
    {
        int userTrafficNumber = CountTrafficOfTypeInMap(eTrafficType.USER);
        switch (currentUserTrafficMovementAudioState)
        {
            case TrafficManager.eUserTrafficMovementAudioState.NONE:
            {
                if (userTrafficNumber > 0)
                {
                    SingletonMonoBehaviour<SoundManager>.Instance.FadeIn("userWalking");
                    currentUserTrafficMovementAudioState = TrafficManager.eUserTrafficMovementAudioState.WALKING;
                }
                break;
            }
            case TrafficManager.eUserTrafficMovementAudioState.WALKING:
            {
                // Marching is layered on top of the walking fade, which keeps running. With zero
                // users, the walking sound fades and the state returns to NONE.
                if (userTrafficNumber > GameConstants.AUDIO_MARCHING)
                {
                    SingletonMonoBehaviour<SoundManager>.Instance.PlayLoop("userMarching", string.Empty);
                    currentUserTrafficMovementAudioState = TrafficManager.eUserTrafficMovementAudioState.MARCHING;
                }
                else if (userTrafficNumber <= 0)
                {
                    SingletonMonoBehaviour<SoundManager>.Instance.FadeOut("userWalking");
                    currentUserTrafficMovementAudioState = TrafficManager.eUserTrafficMovementAudioState.NONE;
                }
                break;
                }
            case TrafficManager.eUserTrafficMovementAudioState.MARCHING:
                {
                    // Thresholds use strict comparisons both ways, so a count exactly at
                    // AUDIO_MARCHING or AUDIO_HEAVYMARCHING holds the current level instead of
                    // flipping each frame.
                    if (userTrafficNumber > GameConstants.AUDIO_HEAVYMARCHING)
                {
                    SingletonMonoBehaviour<SoundManager>.Instance.PlayLoop("userHeavyMarching", string.Empty);
                    currentUserTrafficMovementAudioState = TrafficManager.eUserTrafficMovementAudioState.HEAVY_MARCHING;
                }
                else if (userTrafficNumber < GameConstants.AUDIO_MARCHING)
                {
                    // Stepping down stops only the marching loop. If no users are left, the state
                    // reaches NONE over later updates, one level per update.
                    SingletonMonoBehaviour<SoundManager>.Instance.StopLoop("userMarching");
                    currentUserTrafficMovementAudioState = TrafficManager.eUserTrafficMovementAudioState.WALKING;
                }
                break;
                }
            case TrafficManager.eUserTrafficMovementAudioState.HEAVY_MARCHING:
            {
                // Heavy marching only steps down to MARCHING, never straight to silence.
                if (userTrafficNumber < GameConstants.AUDIO_HEAVYMARCHING)
                {
                    SingletonMonoBehaviour<SoundManager>.Instance.StopLoop("userHeavyMarching");
                    currentUserTrafficMovementAudioState = TrafficManager.eUserTrafficMovementAudioState.MARCHING;
                }
                break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// Scans all live entities in order, and the audio code runs it three times per update.
    /// </summary>
    private int CountTrafficOfTypeInMap(eTrafficType zTrafficType)
    {
        int count = 0;
        foreach (TrafficController traffic in AllEntities)
        {
            if (traffic.Traffic.TrafficType == zTrafficType)
            {
                count ++;
            }
        }
        return count;
    }

    protected override void DestroyEntity(TrafficController traffic)
    {
        // Listeners are removed so a controller reused later doesn't forward events twice once
        // SpawnTraffic adds them again.
        traffic.OnTrafficReachedPortal.RemoveAllListeners();
        traffic.OnTrafficTrashedByTower.RemoveAllListeners();
        traffic.OnTrafficReachedEndOfPath.RemoveAllListeners();
        base.DestroyEntity(traffic);
    }

    /// <summary>
    /// Builds numPerType controllers for every traffic type except NONE and hands each straight to
    /// DestroyEntity. With T types besides NONE, that is 10 × T builds.
    /// </summary>
    public void PreAllocate()
    {
        int numPerType = 10;
        List<TrafficController> emptylist = new List<TrafficController>();
        for (int round = 0; round < numPerType; round++)
        {
            foreach (eTrafficType type in Enum.GetValues(typeof(eTrafficType)))
            {
                if (type == eTrafficType.NONE) continue;

                // Uses placeholder path and threat values, because the controller is never updated
                // with them.
                TrafficSpawnInformation spawninfo = new TrafficSpawnInformation(type, "none", eThreatType.NONE, "none");
                PreAllocate(spawninfo, emptylist);
            }
        }
    }

    private void PreAllocate(TrafficSpawnInformation spawninfo, List<TrafficController> emptylist)
    {
        // The empty list forces a fresh instance every time instead of reusing one.
        TrafficController traffic = TrafficFactory.Build(spawninfo, 0, emptylist);
        traffic.gameObject.Reparent(entityContainer);
        DestroyEntity(traffic);
    }

    #region private member data
    private SafeEvent<TrafficReachedGateEvent> onTrafficReachedPortalEvent = new SafeEvent<TrafficReachedGateEvent>();
    private SafeEvent<TrafficWasSpawnedEvent> onTrafficWasSpawned = new SafeEvent<TrafficWasSpawnedEvent>();
    private SafeEvent<TrafficTrashedByTowerEvent> onTrafficTrashedByTowerEvent = new SafeEvent<TrafficTrashedByTowerEvent>();
    private SafeEvent<TrafficTeleportedEvent> onTrafficTeleported = new SafeEvent<TrafficTeleportedEvent>();
    private SafeEvent<eTrafficType> onTrafficHandbookAlert = new SafeEvent<eTrafficType>();

    /// <summary>
    /// Injected through the write-only properties below; spawning, updating and end-of-path
    /// handling all read these.
    /// </summary>
    private IFollowablePathProvider pathProvider;
    private ILevelVirtualisationDataProvider virtualisation;
    private IHubInformationProvider hubInfo;
    /// <summary>
    /// Per-sound audio state that only UpdateTrafficAudio changes.
    /// </summary>
    private TrafficManager.eTrafficMovementAudioState currentEmailMovementAudioState = TrafficManager.eTrafficMovementAudioState.NOT_PLAYING;
    private TrafficManager.eTrafficMovementAudioState currentWebMovementAudioState = TrafficManager.eTrafficMovementAudioState.NOT_PLAYING;
    private TrafficManager.eUserTrafficMovementAudioState currentUserTrafficMovementAudioState = TrafficManager.eUserTrafficMovementAudioState.NONE;
    public IFollowablePathProvider PathProvider
    {
        set { pathProvider = value; }
    }

    public ILevelVirtualisationDataProvider Virtualisation
    {
        set { virtualisation = value; }
    }

    public IHubInformationProvider HubInfo
    {
        set { hubInfo = value; }
    }
    #endregion

}
