/*
 * Adds an attack's origin position, principal target uid and weapon type to the tower uid carried
 * by the base event.
 */
using UnityEngine;

/// <summary>
/// Tower launch attack event.
/// </summary>
public class TowerLaunchAttackEvent : TowerEvent
{
    public Vector2 originPosition;
    public int principleTargetUid;
    public eTowerWeaponType weaponType;
    
    /// <summary>
    /// Leaves the origin at zero, the target uid at 0 and the weapon type at its default value.
    /// </summary>
    public TowerLaunchAttackEvent(int zTowerUid) : base(zTowerUid)
    {
        //intentionally blank
    }
    
    public TowerLaunchAttackEvent(Vector2 zOriginPosition, int zPrincipleTargetUid, eTowerWeaponType zWeaponType, int zTowerUid) : base(zTowerUid)
    {
        originPosition = zOriginPosition;
        principleTargetUid = zPrincipleTargetUid;
        weaponType = zWeaponType;
    }
}
