/*
 * Holds the runtime state of one tower weapon. The constructor fixes its type, range, launch and
 * reload durations, and attack type. TowerController changes the state, timers, queued target and
 * result flag while running the attack cycle, and the visual controllers read them. No values are
 * checked on construction.
 */
using UnityEngine;

public class TowerWeapon
{
    private eWeaponState state;
    private eTowerWeaponType weapontype;
    private float reloadTimeLeft;
    private float reloadTime;
    private float launchTime;
    private float attackRange;
    private eTowerAttackType attackType;
    private bool attackRangeVisibility;
    /// <summary>
    /// Starting value until TryToAttack records a target; DirectionalTowerVisualController
    /// subtracts the tower position from it to choose facing.
    /// </summary>
    private Vector2 lastAttackedTargetPosition = new Vector2(-9999, -9999);
    private bool lastAttackSuccess;

    public TowerWeapon(eTowerWeaponType zWeaponType, float zAttackRange, float zLaunchTime, float zReloadTime, eTowerAttackType zTowerAttackType)
    {
        weapontype = zWeaponType;
        attackRange = zAttackRange;
        launchTime = zLaunchTime;
        reloadTime = zReloadTime;
        attackType = zTowerAttackType;
    }

	/// <summary>
	/// Changed by TowerController.UpdateWeapon, QueueAttack and LaunchAttack; the visual
	/// controllers only read it.
	/// </summary>
	public eWeaponState State
	{
		get { return state; }
		set { state = value; }
	}

	public eTowerWeaponType WeaponType
	{
		get { return weapontype; }
	}
	
	public float ReloadTimeLeft
	{
		get { return reloadTimeLeft; }
		set { reloadTimeLeft = value; }
	}
	
	public float ReloadTime
	{
		get { return reloadTime; }
	}

	public float LaunchTime
	{
		get { return launchTime; }
	}

	public float AttackRange
	{
		get { return attackRange; }
	}

	public eTowerAttackType AttackType
	{
		get { return attackType; }
	}

	public bool AttackRangeVisibility
	{
		get { return attackRangeVisibility; }
		set { attackRangeVisibility = value; }
	}

	public Vector2 LastAttackedTargetPosition
	{
		get { return lastAttackedTargetPosition; }
		set { lastAttackedTargetPosition = value; }
	}

	//in-flight
	public float LaunchTimeLeft {get; set;}

	public int QueuedAttackTargetUid {get; set;}

	/// <summary>
	/// Null means LaunchAttack uses the tower's own position as the attack origin.
	/// </summary>
	public Vector2? QueuedAttackPositionOverride {get; set;}

	/// <summary>
	/// Set to false on every launch, and set to true only through
	/// TowerController.HandleTowerAttackResult.
	/// </summary>
	public bool LastAttackSuccess
	{
		get
		{
			return lastAttackSuccess;
		}
		set
		{
			lastAttackSuccess = value;
		}
	}
}
