/*
 * Holds one attack's tower id, origin, duration and state. The owner counts LifeTimeLeft down, and
 * the derived properties turn that into elapsed time and a fraction of the lifetime.
 */
using UnityEngine;

// Represents an attack and it's state.
public class TowerAttack
{
    public TowerAttack(TowerAttackSetup zSetup)
    {
        TowerUid = zSetup.towerUid;
        // Time left starts equal to the full duration, so TimeAlive starts at 0.
        lifeTimeLeft = zSetup.attackDuration;
        lifeTime = zSetup.attackDuration;
        originPosition = zSetup.originPosition;
    }

    public float LifeTimeLeft
    {
        get { return lifeTimeLeft; }
        set { lifeTimeLeft = value; }
    }

    public eTowerAttackState State
    {
        get { return state; }
        set { state = value; }
    }

    public float LifeTime
    {
        get { return lifeTime; }
    }

    public Vector2 OriginPosition
    {
        get { return originPosition; }
    }

    public float TimeAlive
    {
        get { return lifeTime - lifeTimeLeft; }
    }

    public float LifeTimeProportion
    {
        // With a duration of 2 and 0.5 left, TimeAlive is 1.5 and the proportion is 0.75. A zero
        // duration gives a NaN or infinite float, not an exception.
        get { return TimeAlive / lifeTime; }
    }

    public int TowerUid { get; set; }

    private float lifeTimeLeft;
    private float lifeTime;
    private Vector2 originPosition;

    /// <summary>
    /// Every new attack starts IN_PROGRESS.
    /// </summary>
    private eTowerAttackState state = eTowerAttackState.IN_PROGRESS;
}
