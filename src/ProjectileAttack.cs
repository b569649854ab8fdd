/*
 * Holds a single-target projectile: its target id, its damage, its starting elevation and the
 * target position it is flying toward. That position starts at the setup's initial position and is
 * updated by the controller.
 */
using UnityEngine;

public class ProjectileAttackSetup : TowerAttackSetup
{
    public float damage;
    public int targetUid;
    public float initialElevation;
    public Vector2 targetInitialPosition;
}

public class ProjectileAttack : TowerAttack
{
    private int targetUid;
    private float damage;
    /// <summary>
    /// Seeded from the setup, so a destination exists even if the target is never found targetable.
    /// </summary>
    private Vector2 targetsLastKnownPosition;
    private float initialElevation;

    public int TargetUid
    {
        get
        {
            return targetUid;
        }
    }

    public float Damage
    {
        get
        {
            return damage;
        }
    }

    public Vector2 TargetsLastKnownPosition
    {
        get
        {
            return targetsLastKnownPosition;
        }
        set
        {
            targetsLastKnownPosition = value;
        }
    }

    public float InitialElevation
    {
        get
        {
            return initialElevation;
        }
        private set
        {
            initialElevation = value;
        }
    }

    public float CurrentElevation
    {
        get
        {
            // Lerp clamps its factor, so elevation is initialElevation at LifeTimeProportion 0,
            // the hit-point elevation at 1, and halfway between the two at 0.5.
            return Mathf.Lerp(initialElevation, GameConstants.PROJECTILE_HIT_POINT_ELEVATION, LifeTimeProportion);
        }
    }

    public ProjectileAttack(ProjectileAttackSetup zSetup) : base(zSetup)
    {
        targetUid = zSetup.targetUid;
        damage = zSetup.damage;
        initialElevation = zSetup.initialElevation;
        targetsLastKnownPosition = zSetup.targetInitialPosition;
    }
}
