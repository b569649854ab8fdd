/*
 * Drives an area attack each tick. It drains the attack's lifetime, turns elapsed time into whole
 * blast hits, and on each hit sends a damage event and a slow event to every threat found within
 * the radius. When lifetime runs out the attack moves to ENDING, and the audio loop is faded out
 * if it is flagged as playing.
 */
using System.Collections.Generic;
using UnityEngine;

public class FirewallAttackController : TowerAttackController
{
	/// <summary>
	/// Set from outside through the write-only IsPlayingAudioLoop property, and read only when the
	/// attack ends, to decide whether to fade the loop.
	/// </summary>
	private bool isPlayingAudioLoop = false;

	public FirewallAttack FirewallAttack
	{
		get { return towerAttack as FirewallAttack; }
	}

	public bool IsPlayingAudioLoop
	{
		set
		{
			isPlayingAudioLoop = value;
		}
	}

	protected sealed override void AdvanceTheAttack(float zDeltaTime, IThreatInformationProvider zThreatInformationProvider, ITrafficInformationProvider zTrafficInformationProvider, ITowerInformationProvider zTowerInformationProvider)
	{
		FirewallAttack.LifeTimeLeft -= zDeltaTime;
		FirewallAttack.TimeSinceLastDamage += zDeltaTime;

		float timePerBlastHit = FirewallAttack.TimePerBlastHit;
		// A loop rather than an if, so a long frame still yields every hit it covered: with 0.5
		// between hits and 1.2 accumulated, two hits fire and 0.2 carries into the next tick.
		while (FirewallAttack.TimeSinceLastDamage >= timePerBlastHit)
		{
			FirewallAttack.TimeSinceLastDamage -= timePerBlastHit;
			TriggerAreaAttackHit(zThreatInformationProvider, zTowerInformationProvider);
		}

		// Checked after the hit loop, so hits due on the final tick still land before the attack
		// ends.
		if (FirewallAttack.LifeTimeLeft <= 0.0f)
		{
			FirewallAttack.State = eTowerAttackState.ENDING;
			if (isPlayingAudioLoop)
			{
				SingletonMonoBehaviour<SoundManager>.Instance.FadeOut("firewallLoopAttack");
			}
		}
	}

	public override void Reset()
	{
		base.Reset();
	}

	private void TriggerAreaAttackHit(IThreatInformationProvider zThreatInformationProvider, ITowerInformationProvider zTowerInformationProvider)
	{
		bool towerPrefersHotThreats = zTowerInformationProvider.GetTowerTargettingUpgradeStatusByEntityUid(towerAttack.TowerUid);
		List<ITargetableThreat> threatsInArea;

		// The upgrade flag widens the search: without it only non-hot threats are hit, and with it
		// all targetable threats are hit.
		if (!towerPrefersHotThreats)
		{
			threatsInArea = zThreatInformationProvider.FindTargetableNonHotThreats(FirewallAttack.OriginPosition, FirewallAttack.AreaRadius);
		}
		else
		{
			threatsInArea = zThreatInformationProvider.FindAllTargetableThreats(FirewallAttack.OriginPosition, FirewallAttack.AreaRadius);
		}
		
		foreach (ITargetableThreat threat in threatsInArea)
		{
			TowerAttackHitThreatEventSetup threatEventSetup = new TowerAttackHitThreatEventSetup();
			threatEventSetup.targetUid = threat.UniqueId;
			threatEventSetup.towerUid = towerAttack.TowerUid;
			threatEventSetup.attackUid = UniqueId;
			threatEventSetup.damage = FirewallAttack.DamagePerHit;
			threatEventSetup.towerAttackType = eTowerAttackType.FIREWALL_BLAST;
			onAttackHitEvent.Trigger(new TowerAttackHitThreatEvent(threatEventSetup));

			// Slow strength and duration come from the balance data for the firewall tower's
			// weapon, not from the attack setup.
			TowerBalanceData fwTowerData = SingletonMonoBehaviour<DataLibrary>.Instance.GetBalanceData().GetTower(eTowerType.FIREWALL);

			FirewallWeaponData fwWeaponData = fwTowerData.GetWeapon(eTowerWeaponType.FIREWALL) as FirewallWeaponData;

			TowerAttackSlowThreatEventSetup slowEventSetup = new TowerAttackSlowThreatEventSetup();
			slowEventSetup.targetUid = threat.UniqueId;
			slowEventSetup.towerUid = towerAttack.TowerUid;
			slowEventSetup.attackUid = UniqueId;

			slowEventSetup.slowMultiplier = fwWeaponData.FirewallAttackData.SlowdownFactor;
			slowEventSetup.slowTime = fwWeaponData.FirewallAttackData.SlowdownTimer;

			onAttackHitEvent.Trigger(new TowerAttackSlowThreatEvent(slowEventSetup));
		}
	}
}
