/*
 * Holds the state of a scan on one traffic item. It keeps the target id and the target's last
 * known position, which is the zero vector until the controller first writes it. It also keeps
 * flags that the controller and the beam visual read, so that marking and judging each happen once
 * and the beam can pick its sprite.
 */
using UnityEngine;

public class ScanAttackSetup : TowerAttackSetup
{
    public int targetUid;
}

public class ScanAttack : TowerAttack
{
    private int targetUid;
    private Vector2 targetsLastKnownPosition;

    // visuals
    private bool hasJudgedTraffic;
    private bool hasTrashedTraffic;
    private bool hasMarkedTraffic;

    public int TargetUid
    {
        get
        {
            return targetUid;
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

    public bool HasJudgedTraffic
    {
        get
        {
            return hasJudgedTraffic;
        }
        set
        {
            hasJudgedTraffic = value;
        }
    }

    public bool HasTrashedTraffic
    {
        get
        {
            return hasTrashedTraffic;
        }
        set
        {
            hasTrashedTraffic = value;
        }
    }

    public bool HasMarkedTraffic
    {
        get
        {
            return hasMarkedTraffic;
        }
        set
        {
            hasMarkedTraffic = value;
        }
    }

    /// <summary>
    /// Only the target id comes from the setup; the flags start false.
    /// </summary>
    public ScanAttack(ScanAttackSetup zSetup) : base(zSetup)
    {
        targetUid = zSetup.targetUid;
    }
}
