/*
 * Owns every live tower attack. Launch events become attacks through the factory using this
 * manager's pool. Each frame every attack's state is advanced before the base update runs. Hit,
 * slow, mark and judge events from single attacks are passed on to this manager's own events. The
 * three information providers must be set before updates and before scan or IPS attacks are
 * spawned, because they are handed straight to the attacks.
 */
using System.Collections.Generic;
using UnityEngine;

// A pool of world entities, with the Update call handling each entity's lifetime calculations and cleaning up.
public class TowerAttackManager : PooledWorldEntityManager<TowerAttackController>
{
    public TowerAttackManager(GameObject zEntityContainer) : base(zEntityContainer)
    {
    }

    public IListenableEvent<TowerAttackHitThreatEvent> OnAttackHitThreat { get { return onAttackHitThreatEvent; } }
    public IListenableEvent<TowerAttackSlowThreatEvent> OnAttackSlowThreat { get { return onAttackSlowThreatEvent; } }
    public IListenableEvent<TowerAttackHitTrafficEvent> OnAttackHitTraffic { get { return onAttackHitTrafficEvent; } }
    public IListenableEvent<TowerAttackTrafficEvent> OnAttackMarkTraffic { get { return onAttackMarkTrafficEvent; } }
    public IListenableEvent<TowerAttackTrafficEvent> OnAttackJudgeTraffic { get { return onAttackJudgeTrafficEvent; } }

    public IThreatInformationProvider ThreatInformationProvider { set { threatInformationProvider = value; } }

    public ITrafficInformationProvider TrafficInformationProvider { set { trafficInformationProvider = value; } }

    public ITowerInformationProvider TowerInformationProvider { set { towerInformationProvider = value; } }

    public override void UpdateEntities(float zDeltaTime)
    {
        // All states are advanced before the base update, so the base update sees this frame's
        // states.
        foreach (TowerAttackController towerAttackController in AllEntities)
        {
            towerAttackController.UpdateState(zDeltaTime, threatInformationProvider, trafficInformationProvider, towerInformationProvider);
        }
        base.UpdateEntities(zDeltaTime);
    }

    public void SpawnTowerAttack(TowerBalanceWeaponData zWeaponData, Vector2 zOriginPosition, Vector2 zTargetPosition, int zTargetUid, int zTowerUid)
    {
        BeginSample("SpawnTowerAttack");
        // Passes the shared pool so a returned instance of the same prefab is reused; false lets
        // the firewall sound start.
        TowerAttackController towerAttackController = TowerAttackFactory.Build(zWeaponData, zOriginPosition, zTargetPosition, 
            zTargetUid, zTowerUid, entityPool, false);
        towerAttackController.gameObject.Reparent(entityContainer);
        // The origin is applied after reparenting, so it is local to the entity container.
        towerAttackController.transform.localPosition = zOriginPosition;
        // Every spawned attack's hit events go through HandleTowerAttackHitEvent to be sorted by
        // type.
        towerAttackController.OnAttackHit.AddListener(HandleTowerAttackHitEvent);
        BeginSample("estimateDepth");
        GameWorldDepthManager.EstimateDepth(towerAttackController.gameObject);
        EndSample();
        // Scan attacks pass mark and judge events straight to the manager's events and mark
        // traffic at once on spawn, which needs the tower information provider.
        if (towerAttackController is ScanAttackController)
        {
            (towerAttackController as ScanAttackController).OnMarkTraffic.AddListener(onAttackMarkTrafficEvent.Trigger);
            (towerAttackController as ScanAttackController).OnJudgeTraffic.AddListener(onAttackJudgeTrafficEvent.Trigger);
            (towerAttackController as ScanAttackController).PerformTrafficMark(towerInformationProvider);
        }

        if (towerAttackController is FirewallAttackController)
        {
            // In-case there are other firewalls attacking, disable each of their respective looping sounds.
            foreach (TowerAttackController effectController in AllEntities)
            {
                if (effectController is FirewallAttackController)
                    (effectController as FirewallAttackController).IsPlayingAudioLoop = false;
            }
            
            (towerAttackController as FirewallAttackController).IsPlayingAudioLoop = true;
        }
        
        BeginSample("Register new entity");
        // Registration comes last, after all listeners and flags are in place.
        RegisterNewEntity(towerAttackController);
        EndSample();
        // Closes the outer "SpawnTowerAttack" sample opened at the start.
        EndSample();
    }

    public void PreAllocate(bool zPreallocation)
    {
        // Ten rounds of five weapons build 50 attacks in total.
        var preInstantiate = 10;

        // An empty pool list makes GetOrInstantiate find no match, so every call makes a new clone
        // instead of taking one back from the pool.
        List<TowerAttackController> emptylist = new List<TowerAttackController>();

        var firewallWeaponData = SingletonMonoBehaviour<DataLibrary>.Instance.GetBalanceData().GetTower(eTowerType.FIREWALL).GetWeapon(eTowerWeaponType.FIREWALL);
        var firewallIpsWeaponData = SingletonMonoBehaviour<DataLibrary>.Instance.GetBalanceData().GetTower(eTowerType.FIREWALL).GetWeapon(eTowerWeaponType.IPS);
        var ipsWeaponData = SingletonMonoBehaviour<DataLibrary>.Instance.GetBalanceData().GetTower(eTowerType.IPS).GetWeapon(eTowerWeaponType.IPS);

        var esaScanWeaponData = SingletonMonoBehaviour<DataLibrary>.Instance.GetBalanceData().GetTower(eTowerType.ESA).GetWeapon(eTowerWeaponType.SCAN);
        var wsaScanWeaponData = SingletonMonoBehaviour<DataLibrary>.Instance.GetBalanceData().GetTower(eTowerType.WSA).GetWeapon(eTowerWeaponType.SCAN);

        // building different kind of attacks
        for (int i = 0; i < preInstantiate; i++)
        {
            // The firewall tower's IPS weapon is preallocated apart from the IPS tower's, using
            // its own weapon data.
            PreAllocate(firewallWeaponData, emptylist, zPreallocation);
            PreAllocate(firewallIpsWeaponData, emptylist, zPreallocation);
            PreAllocate(ipsWeaponData, emptylist, zPreallocation);
            PreAllocate(esaScanWeaponData, emptylist, zPreallocation);
            PreAllocate(wsaScanWeaponData, emptylist, zPreallocation);
        }
    }

    void PreAllocate(TowerBalanceWeaponData data, List<TowerAttackController> emptylist, bool zPreallocation)
    {
        // Placeholder origin, target and uids of -1, since the attack is never registered or run.
        TowerAttackController towerAttackController = TowerAttackFactory.Build(data, Vector2.zero, Vector2.zero, -1, -1, emptylist, zPreallocation);
        towerAttackController.gameObject.Reparent(entityContainer);
        // Handed straight to DestroyEntity after reparenting, without RegisterNewEntity.
        DestroyEntity(towerAttackController);
    }

    public void HandleTowerLaunchAttackEvent(TowerLaunchAttackEvent zEvent)
    {
        TowerBalanceWeaponData weaponData = SingletonMonoBehaviour<DataLibrary>.Instance.GetBalanceData().GetTower(zEvent.towerType).GetWeapon(zEvent.weaponType);
        // Zero by default. If we find there's a target position, use that for the IPS's projectile target position.
        Vector2 targetPosition = Vector2.zero;
        if (zEvent.weaponType == eTowerWeaponType.IPS)
        {
            // Cache off the target's initial position for IPS.
            targetPosition = threatInformationProvider.GetThreatPosition(zEvent.principleTargetUid);
        }
        SpawnTowerAttack(weaponData, zEvent.originPosition, targetPosition, zEvent.principleTargetUid, zEvent.towerUid);
    }

    public void HandleTrafficTrashedByTower(TrafficTrashedByTowerEvent zEvent)
    {
        // Takes the first attack found for that tower, so if a tower has several live attacks only
        // that one is flagged.
        TowerAttackController attackController = GetAttackByTowerUid(zEvent.towerUid);
        if (attackController == null)
            return;

        ScanAttack scanAttack = attackController.TowerAttack as ScanAttack;
        if (scanAttack == null)
            return;

        // Only scan attacks are flagged; events for towers with no attack or a non-scan attack are
        // ignored.
        scanAttack.HasTrashedTraffic = true;
    }

    private TowerAttackController GetAttackByTowerUid(int zTowerUid)
    {
        foreach (TowerAttackController attackController in AllEntities)
        {
            // Linear scan over all live attacks; each must have a TowerAttack attached.
            if (attackController.TowerAttack.TowerUid == zTowerUid)
                return attackController;
        }
        return null;
    }

    /// <summary>
    /// Sends each event to the manager event that matches its runtime type; events of any other
    /// type are dropped.
    /// </summary>
    private void HandleTowerAttackHitEvent(TowerAttackHitEvent zEvent)
    {
        // If hit event is threat event, port forward
        if (zEvent is TowerAttackHitThreatEvent)
            onAttackHitThreatEvent.Trigger(zEvent as TowerAttackHitThreatEvent);
        else if (zEvent is TowerAttackHitTrafficEvent)
            onAttackHitTrafficEvent.Trigger(zEvent as TowerAttackHitTrafficEvent);
        else if (zEvent is TowerAttackSlowThreatEvent)
            onAttackSlowThreatEvent.Trigger(zEvent as TowerAttackSlowThreatEvent);
    }

    /// <summary>
    /// Profiling hooks with empty bodies; in SpawnTowerAttack each BeginSample is paired with an
    /// EndSample, nested inner first.
    /// </summary>
    private void BeginSample(string name)
    {
    }

    private void EndSample()
    {
    }

    private SafeEvent<TowerAttackHitThreatEvent> onAttackHitThreatEvent = new SafeEvent<TowerAttackHitThreatEvent>();
    private SafeEvent<TowerAttackSlowThreatEvent> onAttackSlowThreatEvent = new SafeEvent<TowerAttackSlowThreatEvent>();
    private SafeEvent<TowerAttackHitTrafficEvent> onAttackHitTrafficEvent = new SafeEvent<TowerAttackHitTrafficEvent>();
    /// <summary>
    /// Mark and judge share one event type, with separate events so listeners can tell them apart.
    /// </summary>
    private SafeEvent<TowerAttackTrafficEvent> onAttackMarkTrafficEvent = new SafeEvent<TowerAttackTrafficEvent>();
    private SafeEvent<TowerAttackTrafficEvent> onAttackJudgeTrafficEvent = new SafeEvent<TowerAttackTrafficEvent>();

    /// <summary>
    /// These are set through write-only properties and passed unchanged to each attack's
    /// UpdateState.
    /// </summary>
    private IThreatInformationProvider threatInformationProvider;
    private ITrafficInformationProvider trafficInformationProvider;
    private ITowerInformationProvider towerInformationProvider;
}
