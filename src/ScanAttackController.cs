/*
 * Runs a scan of one traffic item over the attack's lifetime. On the first tick the traffic is
 * still travelling it raises a mark event. Once past 30% of the lifetime it judges the traffic
 * once, reporting a hit if the traffic conceals a threat and a judge event otherwise. Both steps
 * and the position tracking happen only while the traffic is still travelling, and the attack
 * moves to ENDING when lifetime runs out regardless.
 */
using UnityEngine;

public class ScanAttackController : TowerAttackController
{
    /// <summary>
    /// Judgement waits until LifeTimeProportion exceeds this value; at exactly 0.3 the scan is
    /// still running.
    /// </summary>
    private const float timePropSpentScanning = 0.3f;

    protected SafeEvent<TowerAttackTrafficEvent> onMarkTrafficEvent = new SafeEvent<TowerAttackTrafficEvent>();
    public IListenableEvent<TowerAttackTrafficEvent> OnMarkTraffic { get { return onMarkTrafficEvent; } }

    protected SafeEvent<TowerAttackTrafficEvent> onJudgeTrafficEvent = new SafeEvent<TowerAttackTrafficEvent>();
    public IListenableEvent<TowerAttackTrafficEvent> OnJudgeTraffic { get { return onJudgeTrafficEvent; } }

    public ScanAttack ScanAttack
    {
        get { return towerAttack as ScanAttack; }
    }

    protected sealed override void AdvanceTheAttack(float zDeltaTime, IThreatInformationProvider zThreatInformationProvider, ITrafficInformationProvider zTrafficInformationProvider, ITowerInformationProvider zTowerInformationProvider)
    {
        ScanAttack.LifeTimeLeft -= zDeltaTime;

        // If the traffic has stopped travelling, no mark or judgement is made this tick and the
        // last known position is left as it was.
        if (zTrafficInformationProvider.TrafficStillTravelling(ScanAttack.TargetUid))
        {
            ScanAttack.TargetsLastKnownPosition = zTrafficInformationProvider.GetTrafficPosition(ScanAttack.TargetUid);

			if (!ScanAttack.HasMarkedTraffic)
            {
                PerformTrafficMark(zTowerInformationProvider);
            }

            bool judgmentTimeHasPassed = ScanAttack.LifeTimeProportion > timePropSpentScanning;

            // HasJudgedTraffic limits the judgement to a single call, even though the proportion
            // stays above the threshold for the rest of the lifetime.
            if (!ScanAttack.HasJudgedTraffic && judgmentTimeHasPassed)
            {
                PerformTrafficJudgement(zTrafficInformationProvider, zTowerInformationProvider);
            }
        }

        if (ScanAttack.LifeTimeLeft <= 0.0f)
        {
            ScanAttack.State = eTowerAttackState.ENDING;
        }
    }

    /// <summary>
    /// Public and callable directly. It sets HasMarkedTraffic so the tick will not mark again, and
    /// it looks up the upgrade status at call time.
    /// </summary>
    public void PerformTrafficMark(ITowerInformationProvider zTowerInformationProvider)
    {
		TowerAttackTrafficEventSetup trafficEventSetup = new TowerAttackTrafficEventSetup();
		trafficEventSetup.targetUid = ScanAttack.TargetUid;
		trafficEventSetup.attackUid = UniqueId;
		trafficEventSetup.towerUid = towerAttack.TowerUid;
		trafficEventSetup.towerUpgraded = zTowerInformationProvider.GetTowerTargettingUpgradeStatusByEntityUid(towerAttack.TowerUid);

		TowerAttackTrafficEvent markTrafficEvent = new TowerAttackTrafficEvent(trafficEventSetup);
		onMarkTrafficEvent.Trigger(markTrafficEvent);
        ScanAttack.HasMarkedTraffic = true;
    }

    private void PerformTrafficJudgement(ITrafficInformationProvider zTrafficInformationProvider, ITowerInformationProvider zTowerInformationProvider)
    {
        bool trafficConcealsThreat = zTrafficInformationProvider.TrafficConcealsThreat(ScanAttack.TargetUid);

        // Concealing traffic goes out as a hit on the shared hit event, so OnJudgeTraffic
        // listeners only ever receive traffic found not to conceal a threat.
        if (trafficConcealsThreat)
        {
			TowerAttackHitTrafficEventSetup judgeTrafficEventSetup = new TowerAttackHitTrafficEventSetup();
			judgeTrafficEventSetup.targetUid = ScanAttack.TargetUid;
			judgeTrafficEventSetup.attackUid = UniqueId;
			judgeTrafficEventSetup.towerUid = towerAttack.TowerUid;
			judgeTrafficEventSetup.towerUpgraded = zTowerInformationProvider.GetTowerTargettingUpgradeStatusByEntityUid(towerAttack.TowerUid);

			TowerAttackHitTrafficEvent judgeTrafficEvent = new TowerAttackHitTrafficEvent(judgeTrafficEventSetup);
			onAttackHitEvent.Trigger(judgeTrafficEvent);
        }
        else
        {
			TowerAttackTrafficEventSetup trafficEventSetup = new TowerAttackTrafficEventSetup();
			trafficEventSetup.targetUid = ScanAttack.TargetUid;
			trafficEventSetup.attackUid = UniqueId;
			trafficEventSetup.towerUid = towerAttack.TowerUid;
			trafficEventSetup.towerUpgraded = zTowerInformationProvider.GetTowerTargettingUpgradeStatusByEntityUid(towerAttack.TowerUid);

			TowerAttackTrafficEvent judgeTrafficEvent = new TowerAttackTrafficEvent(trafficEventSetup);
			onJudgeTrafficEvent.Trigger(judgeTrafficEvent);
        }

        ScanAttack.HasJudgedTraffic = true;
    }
}
