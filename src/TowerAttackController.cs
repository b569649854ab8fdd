/*
 * Base for attack entities. UpdateState runs a small state machine over the attached TowerAttack
 * and hands in-progress work to the subclass's AdvanceTheAttack. The instance is removable once
 * the attack reaches READY_FOR_REMOVAL. Reset clears all listeners and detaches the attack, so a
 * pooled instance starts empty when reused.
 */
using UnityEngine;

// Controls a specific tower attack.
public abstract class TowerAttackController : WorldEntity
{
    public IListenableEvent<TowerAttackHitEvent> OnAttackHit { get { return onAttackHitEvent; } }

    public TowerAttack TowerAttack
    {
        get { return towerAttack; }
        set { towerAttack = value; }
    }

    public override bool IsReadyForRemoval
    {
        // Reads the attached attack, so a TowerAttack must be assigned; after Reset it is null
        // until the factory sets a new one.
        get { return towerAttack.State == eTowerAttackState.READY_FOR_REMOVAL; }
    }

    public void UpdateState(float zDeltaTime, IThreatInformationProvider zThreatInformationProvider, ITrafficInformationProvider zTrafficInformationProvider, ITowerInformationProvider zTowerInformationProvider)
    {
        switch (towerAttack.State)
        {
            case eTowerAttackState.IN_PROGRESS:
                AdvanceTheAttack(zDeltaTime, zThreatInformationProvider, zTrafficInformationProvider, zTowerInformationProvider);
                break;
            // ENDING lasts exactly one UpdateState call before the attack is marked ready for
            // removal.
            case eTowerAttackState.ENDING:
                towerAttack.State = eTowerAttackState.READY_FOR_REMOVAL;
                break;
            case eTowerAttackState.READY_FOR_REMOVAL:
                break;
            default:
                Debug.LogError("Unrecognised tower attack state " + towerAttack.State);
                break;
        }
    }

    public virtual void Reset()
    {
        // Listeners from the previous use are dropped here, so a reused instance does not fire old
        // handlers; the factory calls this before reactivating a pooled controller.
        OnTapped.RemoveAllListeners();
        OnPressed.RemoveAllListeners();
        OnAttackHit.RemoveAllListeners();
        towerAttack = null;
        onReset.Trigger();
    }

    /// <summary>
    /// Called only while the state is IN_PROGRESS, with the providers passed through unchanged from
    /// the manager.
    /// </summary>
    protected abstract void AdvanceTheAttack(float zDeltaTime, IThreatInformationProvider zThreatInformationProvider, ITrafficInformationProvider zTrafficInformationProvider, ITowerInformationProvider zTowerInformationProvider);

    protected SafeEvent<TowerAttackHitEvent> onAttackHitEvent = new SafeEvent<TowerAttackHitEvent>();

    protected TowerAttack towerAttack;
}
