/*
 * Creates tower attack controllers. It looks up the attack type for the weapon and builds the
 * matching TowerAttack data model. It then finds the prefab keyed by that type and either reuses a
 * pooled instance cloned from the same prefab or makes a new clone, and attaches the model. The
 * preallocation flag only decides whether the firewall loop sound starts.
 */
using System.Collections.Generic;
using UnityEngine;

public static class TowerAttackFactory
{
    public static TowerAttackController Build(TowerBalanceWeaponData zWeaponData, Vector2 zOriginPosition, Vector2 zTargetPosition, int zTargetUid, int zTowerUid, List<TowerAttackController> zPool, bool zPreallocation)
    {
        // The attack type comes from definition data for the weapon type, not from the balance
        // data passed in.
        eTowerAttackType attackType = SingletonMonoBehaviour<DataLibrary>.Instance.GetDefinitionData().GetWeapon(zWeaponData.WeaponType).AttackType;
        // For an unrecognised type this gives null, and the controller is still fetched and given
        // a null attack.
        TowerAttack towerAttack = BuildTowerAttack(attackType, zWeaponData, zOriginPosition, zTargetPosition, zTargetUid, zTowerUid, zPreallocation);
        string prefabId = AssetLibraryHelper.BuildTowerAttackKey(attackType);
        GameObject attackPrefab = SingletonMonoBehaviour<AssetLibrary>.Instance.GetWorldEntityPrefab(prefabId);
        // The pool list passed in is changed: a reused controller is removed from it.
        TowerAttackController attackInstance = GetOrInstantiate(attackPrefab, zPool);
        attackInstance.TowerAttack = towerAttack;
        return attackInstance;
    }

    private static TowerAttack BuildTowerAttack(eTowerAttackType zTowerAttackType, TowerBalanceWeaponData zWeaponData, Vector2 zOriginPosition, Vector2 zTargetPosition, int zTargetUid, int zTowerUid, bool zPreallocation)
    {
        switch (zTowerAttackType)
        {
            case eTowerAttackType.FIREWALL_BLAST:
                // The firewall and scan builders read their numbers from the balance data
                // themselves; only the IPS builder uses zWeaponData.
                return BuildFirewallAttack(zOriginPosition, zTowerUid, zPreallocation);
            case eTowerAttackType.IPS_PROJECTILE:
                return BuildIpsAttack(zWeaponData, zOriginPosition, zTargetPosition, zTargetUid, zTowerUid);
            case eTowerAttackType.ESA_SCAN:
                return BuildScanAttack(zOriginPosition, zTargetUid, zTowerUid, eTowerType.ESA);
            case eTowerAttackType.WSA_SCAN:
                return BuildScanAttack(zOriginPosition, zTargetUid, zTowerUid, eTowerType.WSA);
            case eTowerAttackType.DEBUG_MISSILE:
                // The debug missile uses fixed values: 2 seconds, 100 damage, elevation 100, and
                // no initial target position.
                ProjectileAttackSetup missileSetup = new ProjectileAttackSetup
                {
                    originPosition = zOriginPosition,
                    attackDuration = 2,
                    damage = 100,
                    targetUid = zTargetUid,
                    towerUid = zTowerUid,
                    initialElevation = 100
                };
                return new ProjectileAttack(missileSetup);
            default:
                UnityDebugLog.Log("Unrecognised tower attack type " + zTowerAttackType);
                return null;
        }
    }

    private static FirewallAttack BuildFirewallAttack(Vector2 zOriginPosition, int zTowerUid, bool zPreallocation)
    {
        TowerBalanceData towerData = SingletonMonoBehaviour<DataLibrary>.Instance.GetBalanceData().GetTower(eTowerType.FIREWALL);
        // Expects the firewall tower's FIREWALL weapon to be a FirewallWeaponData; otherwise the
        // cast gives null and the field reads below throw.
        FirewallWeaponData firewallData = towerData.GetWeapon(eTowerWeaponType.FIREWALL) as FirewallWeaponData;
        FirewallAttackSetup firewallSetup = new FirewallAttackSetup();
        firewallSetup.originPosition = zOriginPosition;
        firewallSetup.towerUid = zTowerUid;
        firewallSetup.areaRadius = firewallData.AttackData.AttackRange;
        firewallSetup.attackDuration = firewallData.AttackData.AttackDuration;
        firewallSetup.damagePerHit = firewallData.FirewallAttackData.DamagePerBlastHit;
        firewallSetup.timePerBlastHit = firewallData.FirewallAttackData.TimePerBlastHit;
        firewallSetup.fadeTime = firewallData.FirewallAttackData.FadeTime;
        // Preallocated attacks are built silently, so filling the pool starts no audio.
        if (!zPreallocation)
        {
            // Start the audio for the Firewall attack.
            SingletonMonoBehaviour<SoundManager>.Instance.FadeIn("firewallLoopAttack");
        }
        return new FirewallAttack(firewallSetup);
    }

    private static ProjectileAttack BuildIpsAttack(TowerBalanceWeaponData zWeaponData, Vector2 zOriginPosition, Vector2 zTargetPosition, int zTargetUid, int zTowerUid)
    {
        // The same kind of precondition: zWeaponData must be an IpsWeaponData for the field reads
        // below.
        IpsWeaponData ipsData = zWeaponData as IpsWeaponData;
        ProjectileAttackSetup ipsSetup = new ProjectileAttackSetup
        {
            originPosition = zOriginPosition,
            targetUid = zTargetUid,
            towerUid = zTowerUid,
            attackDuration = ipsData.AttackData.AttackDuration,
            damage = ipsData.IPSAttackData.Damage,
            initialElevation = ipsData.IPSAttackData.ProjectileElevation,
            // The target's initial position for the projectile's trajectory.
            targetInitialPosition = zTargetPosition,
        };
        return new ProjectileAttack(ipsSetup);
    }

    private static ScanAttack BuildScanAttack(Vector2 zOriginPosition, int zTargetUid, int zTowerUid, eTowerType zTowerType)
    {
        TowerBalanceData towerData = SingletonMonoBehaviour<DataLibrary>.Instance.GetBalanceData().GetTower(zTowerType);
        // The tower type decides which SCAN weapon is read, so ESA and WSA scans get their own
        // durations.
        TowerBalanceWeaponData scanData = towerData.GetWeapon(eTowerWeaponType.SCAN);
        ScanAttackSetup scanSetup = new ScanAttackSetup
        {
            originPosition = zOriginPosition,
            targetUid = zTargetUid,
            towerUid = zTowerUid,
            attackDuration = scanData.AttackData.AttackDuration,
        };
        return new ScanAttack(scanSetup);
    }

    /// <summary>
    /// A linear search takes the first pooled controller whose PrefabOrigin is this prefab. A match
    /// is reset, activated and taken out of the pool. With no match, a new clone is tagged with its
    /// prefab so it can be matched after it returns to the pool.
    /// </summary>
    private static TowerAttackController GetOrInstantiate(GameObject prefab, List<TowerAttackController> pool)
    {
        TowerAttackController controller = null;
        foreach (var attackController in pool)
        {
            if (attackController.PrefabOrigin == prefab)
            {
                controller = attackController;
                break;
            }
        }

        if (controller != null)
        {
            // Reset runs before activation, so the old listeners and attack are gone before the
            // object is live again.
            controller.Reset();
            controller.gameObject.SetActive(true);
            pool.Remove(controller);
        }
        else
        {
            controller = prefab.InstantiateClone<TowerAttackController>();
            controller.PrefabOrigin = prefab;
        }

        return controller;
    }
}
