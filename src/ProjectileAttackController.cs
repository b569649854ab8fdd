/*
 * Flies a projectile from its origin toward the last known position of its target, following the
 * target while it stays targetable. When lifetime runs out it sends one damage hit if the target
 * is still targetable, then moves the attack to ENDING.
 */
using UnityEngine;

public class ProjectileAttackController : TowerAttackController
{
    public ProjectileAttack ProjectileAttack
    {
        get { return towerAttack as ProjectileAttack; }
    }

    protected sealed override void AdvanceTheAttack(float zDeltaTime, IThreatInformationProvider zThreatInformationProvider, ITrafficInformationProvider zTrafficInformationProvider, ITowerInformationProvider zTowerInformationProvider)
    {
        ProjectileAttack.LifeTimeLeft -= zDeltaTime;

        bool isThreatTargetable = zThreatInformationProvider.IsThreatTargetable(ProjectileAttack.TargetUid);
        if (isThreatTargetable)
        {
            Vector2 threatPosition = zThreatInformationProvider.GetThreatPosition(ProjectileAttack.TargetUid);
            // A reported position of exactly zero is not stored, so the previous known position is
            // kept.
            if (threatPosition != Vector2.zero)
            {
                ProjectileAttack.TargetsLastKnownPosition = threatPosition;
            }

        }

        UpdatePositionAsProjectile(ProjectileAttack.TargetsLastKnownPosition);

        if (TowerAttack.LifeTimeLeft <= 0.0f)
        {
            // A target that has stopped being targetable gets no hit, but the attack still ends.
            if (isThreatTargetable)
            {
                TriggerAttackHit();
            }

            towerAttack.State = eTowerAttackState.ENDING;
        }
    }

    private void UpdatePositionAsProjectile(Vector2 zTargetPosition)
    {
        // The lerp runs toward the current known position on each tick, so the path bends as the
        // target moves.
        transform.localPosition = Vector2.Lerp(TowerAttack.OriginPosition, zTargetPosition, ProjectileAttack.LifeTimeProportion);
    }

    private void TriggerAttackHit()
    {		    
        TowerAttackHitThreatEventSetup eventSetup = new TowerAttackHitThreatEventSetup();
        eventSetup.targetUid = ProjectileAttack.TargetUid;
        eventSetup.towerUid = towerAttack.TowerUid;
        eventSetup.damage = ProjectileAttack.Damage;
        eventSetup.attackUid = UniqueId;
        eventSetup.towerAttackType = eTowerAttackType.IPS_PROJECTILE;

        TowerAttackHitThreatEvent toTrigger = new TowerAttackHitThreatEvent(eventSetup);
        onAttackHitEvent.Trigger(toTrigger);
    }
}
