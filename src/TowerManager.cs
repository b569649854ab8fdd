/*
 * Keeps the live tower controllers, answers lookups by entity uid, and steps every tower each
 * update. The threat, traffic and socket providers are set through setters and must be assigned
 * before UpdateEntities or CreateTower use them. Each created tower's launch events are re-raised
 * on OnTowerLaunchAttack, and DestroyEntity removes those listeners. PreAllocate builds towers and
 * passes them straight to DestroyEntity.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class TowerManager : PooledWorldEntityManager<TowerController>, ITowerInformationProvider
{
	private SafeEvent<TowerLaunchAttackEvent> onTowerLaunchAttackEvent = new SafeEvent<TowerLaunchAttackEvent>();

	public IListenableEvent<TowerLaunchAttackEvent> OnTowerLaunchAttack
	{
		get { return onTowerLaunchAttackEvent; }
	}

	private SafeEvent<TowerCreatedEvent> onTowerCreatedEvent = new SafeEvent<TowerCreatedEvent>();

	public IListenableEvent<TowerCreatedEvent> OnTowerCreated
	{
		get { return onTowerCreatedEvent; }
	}

	private IThreatInformationProvider threatInformationProvider;
	public IThreatInformationProvider ThreatInformationProvider
	{
		set { threatInformationProvider = value; }
	}

	private ITrafficInformationProvider trafficInformationProvider;
	public ITrafficInformationProvider TrafficInformationProvider
	{
		set { trafficInformationProvider = value; }
	}


	private ITowerSocketInformationProvider socketInformationProvider;
	public ITowerSocketInformationProvider SocketInformationProvider
	{
		set { socketInformationProvider = value; }
	}


	public TowerManager(GameObject zEntityContainer) : base(zEntityContainer)
	{
	
	}
	
	public bool TowerExists(int zEntityUid)
	{
		return EntityExists(zEntityUid);
	}

	
	public Vector2 GetTowerPositionByEntityUid(int zEntityUid)
	{
		return GetEntityPosition(zEntityUid);
	}

	public eTowerType GetTowerTypeByEntityUid(int zEntityUid)
	{
		TowerController controller = FindEntityWithUid(zEntityUid);
		return controller.Tower.TowerType;
	}

	public bool GetTowerTargettingUpgradeStatusByEntityUid(int zEntityUid)
	{
		TowerController controller = FindEntityWithUid(zEntityUid);
		return controller.TowerHasUpgradedTargeting;
	}

	public List<eTowerUpgradeType> GetTowerUpgrades(int zEntityUid)
	{
		TowerController controller = FindEntityWithUid(zEntityUid);
		return controller.Tower.Upgrades;
	}

	/// <summary>
	/// Tower states step before the base update, so the base sees this frame's weapon and tower
	/// states.
	/// </summary>
	public override void UpdateEntities(float zDeltaTime)
	{
		foreach (var tower in AllEntities)
		{
			tower.UpdateState(zDeltaTime, threatInformationProvider, trafficInformationProvider);
		}
		
		base.UpdateEntities(zDeltaTime);
	}
	
	/// <summary>
	/// Order: build from the pool, reparent, place at the socket position, estimate depth,
	/// register, subscribe to launches, then announce creation with the socket and tower uids.
	/// </summary>
	public void CreateTower(eTowerType zTowerType, int zSocketUid)
	{
		TowerController tower = TowerFactory.Build(zTowerType, entityPool, false);
		tower.gameObject.Reparent(entityContainer);
		tower.transform.localPosition = socketInformationProvider.GetSocketPositionByEntityUid(zSocketUid);
		GameWorldDepthManager.EstimateDepth(tower.gameObject);

		RegisterNewEntity(tower);


		// Forwards each of this tower's launch events unchanged to OnTowerLaunchAttack.
		tower.OnLaunchAttack.AddListener(onTowerLaunchAttackEvent.Trigger);


		onTowerCreatedEvent.Trigger(new TowerCreatedEvent(zSocketUid, tower.UniqueId));
		Player.Data.progress.RecordTowerSighting(zTowerType);
	}

	public void UpgradeTower(int zEntityUid, eTowerUpgradeType zUpgradeType)
	{
		TowerController tower = FindEntityWithUid(zEntityUid);
		tower.UpgradeTower(zUpgradeType);
		// Refreshes visuals with a zero delta and updates depth straight away, so the upgrade
		// shows without waiting for the next frame.
		tower.UpdateVisuals(0);
		tower.UpdateDepth();

		SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("upgradeTower_" + zUpgradeType.ToString());

		Player.Data.progress.RecordTowerUpgradeSighting(zUpgradeType);
	}
	
	public void ToggleAttackRangeVisibility(int zTowerUid, bool zVisible)
	{
		// Showing the range affects only the named tower, while hiding clears the flag on every
		// tower.
		if (zVisible)
		{
			TowerController tower = FindEntityWithUid(zTowerUid);
			tower.PrimaryWeapon.AttackRangeVisibility = true;
		}
		else
		{
			foreach (TowerController tower in AllEntities)
			{
				tower.PrimaryWeapon.AttackRangeVisibility = false;
			}
		}
	}

	public void HandleTrafficTrashedByTower(TrafficTrashedByTowerEvent zEvent)
	{
		TowerController tower = FindEntityWithUid(zEvent.towerUid);
		// Always reports a success; the base TowerController does not use the attack type.
		tower.HandleTowerAttackResult(true, zEvent.attackType);
	}

	protected override void DestroyEntity(TowerController tower)
	{
		// Drops the manager's forwarding listener before the base handles the tower;
		// TowerController.Reset clears listeners again if the tower is reused.
		tower.OnLaunchAttack.RemoveAllListeners();
		base.DestroyEntity(tower);
	}
	
	/// <summary>
	/// Builds 10 controllers for each tower type except NONE, going through the types in turn each
	/// round; for example, 3 such types give 30 controllers. The flag is passed on to
	/// TowerFactory.Build, where true suppresses the build sound.
	/// </summary>
	public void PreAllocate(bool zPreallocation)
	{
		int numPreAllocatedOfEachType = 10;
		List<TowerController> emptylist = new List<TowerController>();
		
		for (int i = 0; i < numPreAllocatedOfEachType; ++i)
		{
			foreach (eTowerType towerType in Enum.GetValues(typeof(eTowerType)))
			{
				if (towerType == eTowerType.NONE)
				{
					continue;
				}	

				PreAllocate(towerType, emptylist, zPreallocation);
			}
		}
	}
	
	private void PreAllocate(eTowerType towerType, List<TowerController> emptylist, bool zPreallocation)
	{

		// The list passed in is empty, so TowerFactory always instantiates a new controller here.
		TowerController controller = TowerFactory.Build(towerType, emptylist, zPreallocation);
		controller.gameObject.Reparent(entityContainer);
		DestroyEntity(controller);
	}
}
