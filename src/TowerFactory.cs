/*
 * Assembles a ready TowerController for a tower type. It builds the Tower data with one
 * TowerWeapon per weapon entry in the balance data. It then takes a controller of the same prefab
 * from the given pool, or instantiates a new one, and attaches the data. The build sound is
 * skipped when zPreallocation is true.
 */
using System.Collections.Generic;
using UnityEngine;


public static class TowerFactory
{
	/// <summary>
	/// A controller taken from the pool is removed from the list, so the caller owns the result.
	/// </summary>
	public static TowerController Build(eTowerType zTowerType, List<TowerController> pool, bool zPreallocation)
	{
		Tower tower = BuildTower(zTowerType);

		if (!zPreallocation)
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("build_" + zTowerType.ToString());
		}

		string prefabKey = AssetLibraryHelper.BuildTowerKey(zTowerType);
		GameObject prefab = SingletonMonoBehaviour<AssetLibrary>.Instance.GetWorldEntityPrefab(prefabKey);
		
		TowerController controller = GetOrInstantiate(prefab, pool);

		controller.Tower = tower;
		return controller;
	}

	private static Tower BuildTower(eTowerType zTowerType)
	{

		BalanceData balancedata = SingletonMonoBehaviour<DataLibrary>.Instance.GetBalanceData();
		TowerBalanceData towerBalanceData = balancedata.GetTower(zTowerType);

		List<TowerWeapon> weapons = BuildWeapons(towerBalanceData);

		return new Tower(zTowerType, weapons);
	}

	private static List<TowerWeapon> BuildWeapons(TowerBalanceData zData)
	{

		List<TowerWeapon> weapons = new List<TowerWeapon>();
		
		foreach(TowerBalanceWeaponData nextWeaponBalanceData in zData.Weapons)
		{
			eTowerWeaponType nextWeaponType = nextWeaponBalanceData.WeaponType;

			float nextAttackRange = nextWeaponBalanceData.AttackData.AttackRange;
			float nextReloadTime = nextWeaponBalanceData.AttackData.ReloadTime;
			// LaunchTime comes from PreShotTime, which is the value TowerController.QueueAttack
			// tests to choose a delayed launch.
			float nextLaunchTime = nextWeaponBalanceData.AttackData.PreShotTime;

			// The attack type comes from definition data, while range and timings come from
			// balance data.
			TowerWeaponDefinitionData nextDefinition = SingletonMonoBehaviour<DataLibrary>.Instance.GetDefinitionData().GetWeapon(nextWeaponType);

			eTowerAttackType nextAttackType = nextDefinition.AttackType;



			var towerWeapon = new TowerWeapon(nextWeaponType, nextAttackRange, nextLaunchTime, nextReloadTime, nextAttackType);

			weapons.Add(towerWeapon);


		}

		return weapons;
	}


	/// <summary>
	/// Reuses the first pooled controller whose PrefabOrigin is this prefab: it is reset, activated
	/// and removed from the pool. Otherwise a new clone is made and tagged with PrefabOrigin so it
	/// can match later. An empty pool always instantiates.
	/// </summary>
	private static TowerController GetOrInstantiate(GameObject prefab, List<TowerController> pool)
	{
		TowerController result = null;
		foreach(var element in pool)
		{
			if (element.PrefabOrigin == prefab)
			{
				result = element;
				break;
			}
		}

		if (result != null)
		{
			result.Reset();
			result.gameObject.SetActive(true);
			pool.Remove(result);

			return result;
		}

		result = prefab.InstantiateClone<TowerController>(null, true, true);
		result.PrefabOrigin = prefab;
		
		return result;
	}
}
