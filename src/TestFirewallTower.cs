/*
 * On Awake, gives the required FirewallTowerController a firewall tower with a single weapon.
 * Every Update then advances the controller's visuals and visual logic by the frame's delta time.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(FirewallTowerController))]
public class TestFirewallTower : MonoBehaviour 
{
	private FirewallTowerController towercontroller;


	private void Awake ()
	{
		towercontroller = GetComponent<FirewallTowerController>();

		TowerWeapon weapon = new TowerWeapon(eTowerWeaponType.FIREWALL, 100f, 1f, 1f, eTowerAttackType.FIREWALL_BLAST);
		List<TowerWeapon> weaponlist = new List<TowerWeapon>();
		weaponlist.Add(weapon);
		Tower tower = new Tower(eTowerType.FIREWALL, weaponlist);

		// The tower is assigned in Awake, so it exists before the first Update drives the
		// controller.
		towercontroller.Tower = tower;
	}
	

	private void Update ()
	{
		towercontroller.UpdateVisuals( Time.deltaTime );
		towercontroller.UpdateVisualsLogic( Time.deltaTime );
	}
}
