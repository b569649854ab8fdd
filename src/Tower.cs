/*
 * Holds a tower's type, its state, which starts as BUILDING, its upgrade list and its weapon list.
 * Whether it targets traffic is worked out from its type on every read. The constructor stores the
 * given weapon list reference rather than a copy, so later changes to that list are seen through
 * Weapons.
 */
using System.Collections.Generic;

/// <summary>
/// Tower.
/// </summary>
public class Tower
{
    private eTowerType towerType;
    public eTowerType TowerType {
        get { return towerType; }
    }

    private eTowerState state = eTowerState.BUILDING;
    public eTowerState State {
        get { return state; }
        set { state = value; }
    }

    private List<eTowerUpgradeType> upgrades = new List<eTowerUpgradeType>();
    public List<eTowerUpgradeType> Upgrades {
        get { return upgrades; }
        set { upgrades = value; }
    }
    
    private List<TowerWeapon> weapons = new List<TowerWeapon>();
    public List<TowerWeapon> Weapons {
        get { return weapons; }
        set { weapons = value; }
    }

    /// <summary>
    /// Recomputed from the tower type each time, not stored.
    /// </summary>
    public bool TargetsTraffic
    {
        get
        {
            return TargetingHelper.DoesTowerTargetTraffic(towerType);
        }
    }


    public Tower(eTowerType zTowerType, List<TowerWeapon> zWeapons)
    {
        towerType = zTowerType;
        weapons = zWeapons;
    }
}
