/*
 * Extends the base tower controller for the firewall tower. It reports upgraded targeting when the
 * tower has the SIO upgrade and prefers a FIREWALL weapon as the primary one. It also updates an
 * IPS weapon alongside the base weapons, but only once the IPS upgrade is present.
 */
using System;

/// <summary>
/// Firewall tower controller.
/// </summary>
public class FirewallTowerController : TowerController
{
    public override bool TowerHasUpgradedTargeting
    {
        get
        {
            if (tower.Upgrades.Contains(eTowerUpgradeType.SIO))
            {
                return true;
            }
            return false;
        }
    }

    public override TowerWeapon PrimaryWeapon
    {
        get
        {
            // Takes the first weapon of type FIREWALL and falls back to the base choice when there
            // is none.
            TowerWeapon result = tower.Weapons.Find(delegate(TowerWeapon p) { return p.WeaponType == eTowerWeaponType.FIREWALL; });
            if (result != null)
            {
                return result;
            }
            return base.PrimaryWeapon;
        }
    }

    public TowerWeapon IpsWeapon
    {
        get
        {
            // Without the IPS upgrade this returns null even if an IPS weapon is in the list, so
            // the weapon stays inactive until the upgrade is bought.
            if (!tower.Upgrades.Contains(eTowerUpgradeType.IPS))
            {
                return null;
            }

            TowerWeapon result = tower.Weapons.Find(delegate(TowerWeapon p) { return p.WeaponType == eTowerWeaponType.IPS; });
            return result;
        }
    }

    protected override void UpdateWeapons(float zDeltaTime, IThreatInformationProvider zThreatInformationProvider, ITrafficInformationProvider zTrafficInformationProvider)
    {
        base.UpdateWeapons(zDeltaTime, zThreatInformationProvider, zTrafficInformationProvider);

        TowerWeapon ipsWeapon = IpsWeapon;
        if (ipsWeapon != null)
        {
            // Runs after the base weapons and in addition to them, so the IPS weapon gets its own
            // update each frame.
            UpdateWeapon(ipsWeapon, zDeltaTime, zThreatInformationProvider, zTrafficInformationProvider);
        }
    }

}
