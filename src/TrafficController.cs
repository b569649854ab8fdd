/*
 * Drives one piece of traffic in the world. Each update advances its Traffic data along a
 * followable path, moves the transform to match, and steps a small state machine from following
 * the path to ready for removal. Tower hits, marks and judgments arrive through the Handle
 * methods, which set flags on the Traffic data that the targeting properties read back. Reaching
 * the path end, reaching a gate and being trashed are reported through three events. Reset clears
 * their listeners and the Traffic data so a pooled instance can be reused, and Traffic must be
 * assigned again before any update.
 */
using UnityEngine;

public class TrafficController : WorldEntity, ITargetableEntity
{
    /// <summary>
    /// Drops every listener before the data is cleared, so a reused controller doesn't keep
    /// forwarding to handlers registered for its previous use.
    /// </summary>
    public void Reset()
    {
        OnTapped.RemoveAllListeners();
        OnPressed.RemoveAllListeners();
        OnTrafficReachedEndOfPath.RemoveAllListeners();
        OnTrafficReachedPortal.RemoveAllListeners();
        OnTrafficTrashedByTower.RemoveAllListeners();
        traffic = null;
        onReset.Trigger();

    }





    #region VariousGettersAndSetters

    public override bool IsReadyForRemoval
    {
        get { return traffic.State == eTrafficState.READY_FOR_REMOVAL; }
    }

    public bool IsTargetable
    {
        get
        {
            // Once marked, ordinary towers no longer pick this traffic, so the same item isn't
            // marked twice.
            return traffic.IsTargetableType && !traffic.HasBeenMarkedForJudgment;
        }
    }

    public bool IsTargetableByUpgradedTower
    {
        get
        {
            // Upgraded towers skip traffic they have already marked. Otherwise, traffic that was
            // never marked gives true, and marked, judged traffic with a hot threat gives true.
            // Marked but unjudged traffic, or judged traffic with no hot threat, gives false.
            if (!traffic.IsTargetableType || traffic.HasBeenMarkedForJudgmentByUpgradedTower)
                return false;
            if (!traffic.HasBeenMarkedForJudgment)
                return true;
            if (traffic.HasBeenJudged && traffic.ContainsHotThreat)
                return true;
            return false;

        }
    }

    public Vector2 CurrentPosition
    {
        get { return currentPosition; }
    }

    public Vector2 NextPosition
    {
        get { return nextPosition; }
    }

    #endregion


    public IListenableEvent<TrafficController> OnTrafficReachedEndOfPath
    {
        get { return onTrafficReachedEndOfPath; }
    }

    public IListenableEvent<TrafficReachedGateEvent> OnTrafficReachedPortal
    {
        get { return onTrafficReachedPortalEvent; }
    }

    public IListenableEvent<TrafficTrashedByTowerEvent> OnTrafficTrashedByTower
    {
        get { return onTrafficTrashedByTowerEvent; }
    }

    /// <summary>
    /// The owner calls this once per update with the path for the current PathId. REACHED_GATE
    /// becomes READY_FOR_REMOVAL on the next call, so removal lags the gate by one update.
    /// </summary>
    public virtual void UpdateState(float zDeltaTime, IFollowablePath zPath)
    {
        switch (traffic.State)
        {
            case eTrafficState.FOLLOWING_PATH:
                MoveAlongPath(zDeltaTime, zPath);
                break;
            case eTrafficState.REACHED_GATE:
                traffic.State = eTrafficState.READY_FOR_REMOVAL;
                break;
            case eTrafficState.BEING_TRASHED:
                // With no animation controller assigned, trashed traffic becomes removable at
                // once; otherwise it waits until the final animations report complete.
                if (animatedVisualControllerToWaitFor == null || animatedVisualControllerToWaitFor.FinalAnimationsComplete)
                {
                    traffic.State = eTrafficState.READY_FOR_REMOVAL;
                }
                break;
            case eTrafficState.READY_FOR_REMOVAL:
                break;
        }
    }

    /// <summary>
    /// currentPosition and the transform both use the present progress, while nextPosition is one
    /// more step ahead at the current speed. For example, progress 4, speed 2 and delta 0.5 give a
    /// lookahead at 5.
    /// </summary>
    public void RefreshPosition(IFollowablePath zPath, float zDeltaTime)
    {
        currentPosition = zPath.GetPosition(traffic.PathProgress);
        nextPosition = zPath.GetPosition(traffic.PathProgress + zDeltaTime * traffic.Speed);
        transform.localPosition = zPath.GetPosition(traffic.PathProgress);
    }

    public void HandleBeingTrashed(TowerAttackHitTrafficEvent zEvent)
    {
        // State is set before broadcasting, so listeners see the traffic as being trashed, and the
        // stats record is made after the event.
        traffic.State = eTrafficState.BEING_TRASHED;
        SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("trafficTrashed");
        BroadcastTrafficTrashed(zEvent);
    }

    public void HandleBeingJudged()
    {
        traffic.HasBeenJudged = true;
    }

    public void HandleBeingMarked()
    {
        traffic.HasBeenMarkedForJudgment = true;
        
        // Clean traffic plays the good sound. Threat-carrying traffic plays the questionable sound
        // only when it holds a hot threat and the upgraded-tower flag is still unset, so a caller
        // that sets that flag first suppresses it.
        if (traffic.ConcealedThreatType == eThreatType.NONE)
            SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("goodTraffic");

        else if (!traffic.HasBeenMarkedForJudgmentByUpgradedTower && traffic.ContainsHotThreat)
            SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("questionableTraffic");
    }

    public void HandleBeingMarkedByUpgradedTower()
    {
        traffic.HasBeenMarkedForJudgmentByUpgradedTower = true;
    }

    /// <summary>
    /// Progress is replaced, not added to, so the traffic resumes at the given point on the new
    /// path.
    /// </summary>
    public void HandleSetNewPath(string zPathId, float zPathProgress, string zConcealedPathId)
    {
        traffic.PathId = zPathId;
        traffic.ConcealedThreatPathId = zConcealedPathId;
        traffic.PathProgress = zPathProgress;
    }

    public void HandleReachedGate()
    {
        // The event goes out while the state is still FOLLOWING_PATH; the switch afterwards lets
        // UpdateState retire the traffic.
        BroadcastReachedPortal();
        traffic.State = eTrafficState.REACHED_GATE;
    }

    #region Private methods

    private void MoveAlongPath(float zDeltaTime, IFollowablePath zPath)
    {
        // Progress advances before the position refresh, so the visuals show the new progress this
        // frame.
        traffic.PathProgress += zDeltaTime * traffic.Speed;
        RefreshPosition(zPath, zDeltaTime); 
       
        // Overshoot is clamped to the path length: with length 10, progress 9.5, speed 2 and delta
        // 0.5, progress becomes 10.5 and is stored as 10. The event fires on every update that
        // reaches the end until a listener changes the state or path.
        if (traffic.PathProgress >= zPath.Length)
        {
            traffic.PathProgress = zPath.Length;
            onTrafficReachedEndOfPath.Trigger(this);
        }
    }

    /// <summary>
    /// Virtual so subclasses can send a richer event type through the same event.
    /// </summary>
    protected virtual void BroadcastReachedPortal()
    {
        TrafficReachedGateEvent evt = new TrafficReachedGateEvent();
        evt.pathId = this.Traffic.PathId;
        evt.concealedThreatType = traffic.ConcealedThreatType;
        evt.concealedThreatPathId = traffic.ConcealedThreatPathId;
        evt.waveIndex = traffic.WaveIndex;
        evt.correctAction = traffic.CorrectAction;
        evt.trafficType = traffic.TrafficType;
        evt.posInWorld = transform.GetLocalPosition2D();
     
        onTrafficReachedPortalEvent.Trigger(evt);
 
    }

    private void BroadcastTrafficTrashed(TowerAttackHitTrafficEvent zEvent)
    {
        TrafficTrashedByTowerEvent evt = new TrafficTrashedByTowerEvent();

        evt.trafficType = traffic.TrafficType;
        evt.concealedThreatType = traffic.ConcealedThreatType;
        evt.posInWorld = transform.GetLocalPosition2D();
        evt.towerUid = zEvent.towerUid;
        evt.attackType = zEvent.towerAttackType;

        onTrafficTrashedByTowerEvent.Trigger(evt);

        SingletonMonoBehaviour<PlayerGameStats>.Instance.RecordTrafficTrashed(traffic.TrafficType, traffic.ConcealedThreatType);
    }

    #endregion


    #region private member data
    /// <summary>
    /// Optional; when empty, trashed traffic becomes removable without waiting for an animation.
    /// </summary>
    [SerializeField]
    private AnimatedTrafficVisualController animatedVisualControllerToWaitFor;

    protected Traffic traffic;
    private Vector2 currentPosition = Vector2.zero;
    private Vector2 nextPosition = Vector2.zero;

    /// <summary>
    /// Protected so subclasses can trigger the end-of-path and gate events themselves.
    /// </summary>
    protected SafeEvent<TrafficController> onTrafficReachedEndOfPath = new SafeEvent<TrafficController>();
    protected SafeEvent<TrafficReachedGateEvent> onTrafficReachedPortalEvent = new SafeEvent<TrafficReachedGateEvent>();
    private SafeEvent<TrafficTrashedByTowerEvent> onTrafficTrashedByTowerEvent = new SafeEvent<TrafficTrashedByTowerEvent>();


    #endregion



    #region ITargetableEntity

    int ITargetableEntity.UniqueId
    {
        get { return UniqueId; }
    }

    #endregion

    /// <summary>
    /// The factory sets this after Reset has cleared it. It must be assigned before any update or
    /// handler runs, since those members read it directly.
    /// </summary>
    public Traffic Traffic
    {
        get { return traffic; }
        set { traffic = value; }
    }

}
