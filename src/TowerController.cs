/*
 * Runs a tower's attack cycle each frame and drives its animations. TowerController holds the
 * Tower data. UpdateState moves a BUILDING tower straight to WEAPONS_HOT. After that, each call
 * steps the primary weapon through READY_TO_ATTACK, LAUNCHING_ATTACK and RELOADING: it picks a
 * target, may wait out a pre-shot delay, then raises a launch event. StandardTowerVisualController
 * reads the same tower and weapon states from its owner to choose idle, shoot, cooling-down or
 * reload animations. DirectionalTowerVisualController adds front/back and left/right facing, which
 * it works out from LastAttackedTargetPosition, a value TryToAttack writes on the weapon.
 */
using System.Collections.Generic;
using UnityEngine;

public class TowerController : WorldEntity
{
	/// <summary>
	/// Null after Reset until TowerFactory assigns it through the Tower setter; every member below
	/// that reads it assumes it is set.
	/// </summary>
	protected Tower tower;

	/// <summary>
	/// Raised only by LaunchAttack; Reset removes all of its listeners so a pooled controller
	/// starts with none.
	/// </summary>
	protected SafeEvent<TowerLaunchAttackEvent> onLaunchAttackEvent = new SafeEvent<TowerLaunchAttackEvent>();
	
	public IListenableEvent<TowerLaunchAttackEvent> OnLaunchAttack
	{
		get { return onLaunchAttackEvent; }
	}

	public Tower Tower
	{
		set { tower = value; }
		get { return tower; }
	}


   	/// <summary>
   	/// True only once the tower state is READY_FOR_REMOVAL; nothing in this class sets that state.
   	/// </summary>
   	public override bool IsReadyForRemoval
    {
        get { return tower.State == eTowerState.READY_FOR_REMOVAL; }
    }

	/// <summary>
	/// Any upgrade counts, whatever its type: one entry in Upgrades makes TryToAttack add upgraded
	/// traffic targets or switch to the all-threats search.
	/// </summary>
	public virtual bool TowerHasUpgradedTargeting
	{
		get
		{
			return tower.Upgrades.Count > 0;
		}
	}

	/// <summary>
	/// One step per call: a BUILDING tower becomes WEAPONS_HOT with no delay, but its weapon is
	/// first updated on the following call; any other tower state does nothing here.
	/// </summary>
	public void UpdateState(float zDeltaTime, IThreatInformationProvider zThreatInformationProvider, ITrafficInformationProvider zTrafficInformationProvider)
	{
		BeginSample("Update State");

		switch (tower.State)
		{
			case eTowerState.BUILDING:
				
				Tower.State = eTowerState.WEAPONS_HOT;
				// Arms the primary weapon so the first WEAPONS_HOT update goes straight to a
				// target search.
				PrimaryWeapon.State = eWeaponState.READY_TO_ATTACK;

				break;
			case eTowerState.WEAPONS_HOT:

				UpdateWeapons(zDeltaTime, zThreatInformationProvider, zTrafficInformationProvider);

				break;
		}

		EndSample();
	}

	private void LateUpdate()
	{
	}

	public virtual void UpgradeTower(eTowerUpgradeType zType)
	{
		// A plain list add, so applying the same upgrade type twice stores it twice.
		tower.Upgrades.Add(zType);
	}

	/// <summary>
	/// Assumes at least one weapon; index 0 is the first weapon entry in the balance data, in the
	/// order TowerFactory.BuildWeapons reads it.
	/// </summary>
	public virtual TowerWeapon PrimaryWeapon
	{
		get { return tower.Weapons[0]; }
	}

	public virtual void HandleTowerAttackResult(bool zSuccess, eTowerAttackType zAttackType)
	{
		// Only sets the flag on the primary weapon, and the attack type is not used; LaunchAttack
		// clears the flag to false on every shot.
		PrimaryWeapon.LastAttackSuccess = zSuccess;
	}

	protected virtual void UpdateWeapons(float zDeltaTime, IThreatInformationProvider zThreatInformationProvider, ITrafficInformationProvider zTrafficInformationProvider)
	{
		BeginSample("UpdateWeapons_ ");
		
		UpdateWeapon(PrimaryWeapon, zDeltaTime, zThreatInformationProvider, zTrafficInformationProvider);

		EndSample();
	}

	protected virtual void UpdateWeapon(TowerWeapon weapon, float zDeltaTime, IThreatInformationProvider zThreatInformationProvider, ITrafficInformationProvider zTrafficInformationProvider)
	{
		BeginSample("UpdateWeapon_ ");

		// Weapon state machine: READY searches for a target, LAUNCHING counts down the pre-shot
		// delay and then fires, RELOADING counts down and then re-arms. For example, with
		// ReloadTime 2 and a delta of 0.5 per frame, ReloadTimeLeft goes 1.5, 1, 0.5, 0, and the
		// weapon is ready on the fourth frame.
		switch (weapon.State)
		{
			case eWeaponState.READY_TO_ATTACK:
				TryToAttack(weapon, zThreatInformationProvider, zTrafficInformationProvider);
				break;
			case eWeaponState.LAUNCHING_ATTACK:
				// Overshoot below zero is discarded, because LaunchAttack resets the reload timer
				// from scratch rather than carrying it over.
				weapon.LaunchTimeLeft -= zDeltaTime;
				if (weapon.LaunchTimeLeft <= 0)
				{
					LaunchAttack(weapon, weapon.QueuedAttackTargetUid, weapon.QueuedAttackPositionOverride);
				}
				break;
			case eWeaponState.RELOADING:
				weapon.ReloadTimeLeft -= zDeltaTime;
				if (weapon.ReloadTimeLeft <= 0)
				{
					weapon.State = eWeaponState.READY_TO_ATTACK;
				}
				break;
		}

		EndSample();
	}

	/// <summary>
	/// Three searches: traffic-targeting towers look up traffic of their mapped type, upgraded
	/// threat towers search all threats, and other towers search only non-hot threats. The centre
	/// of the search is always this tower's local position and its radius is always the primary
	/// weapon's AttackRange. Only element [0] of the result is attacked, so the provider's list
	/// order decides the target.
	/// </summary>
	protected virtual void TryToAttack(TowerWeapon zWeapon, IThreatInformationProvider zThreatInformationProvider, ITrafficInformationProvider zTrafficInformationProvider)
	{
		BeginSample("Try to attacke");
		
		List<ITargetableEntity> possibleTargets;
		if (tower.TargetsTraffic)
		{
			BeginSample("TRAFFIC Get Targets ");

			eTrafficType targetType = TargetingHelper.GetTargetedTrafficType(tower.TowerType);
			
			EndSample();
			
			BeginSample("TRAFFIC Potential Targets ");

			possibleTargets = zTrafficInformationProvider.FindAllTargetableTraffic(targetType, transform.GetLocalPosition2D(), PrimaryWeapon.AttackRange);
			
			EndSample();
			
			BeginSample("TRAFFIC Advanced targetting");

			if (TowerHasUpgradedTargeting)
			{
				// Upgraded results are appended after the base results, so a base result still
				// wins as element [0]; entries that appear in both lists are not merged.
				possibleTargets.AddRange(zTrafficInformationProvider.FindTargetableTrafficForUpgradedTower(targetType, transform.GetLocalPosition2D(), PrimaryWeapon.AttackRange));
			}

			EndSample();
			
			BeginSample("TRAFFIC attack");

			if (possibleTargets.Count > 0)
			{
				// Recorded before queueing; DirectionalTowerVisualController turns toward this
				// position while the weapon is launching or reloading.
				zWeapon.LastAttackedTargetPosition = zTrafficInformationProvider.GetTrafficPosition(possibleTargets[0].UniqueId);
				QueueAttack(zWeapon, possibleTargets[0]);
			}
			
			EndSample();
		}
		else if (TowerHasUpgradedTargeting)
		{
			BeginSample("THREAT advanced Get targets");

			List<ITargetableThreat> threatTargets = zThreatInformationProvider.FindAllTargetableThreats(transform.GetLocalPosition2D(), PrimaryWeapon.AttackRange);
			
			EndSample();
			
			BeginSample("THREAT advanced attack");

			if (threatTargets.Count > 0)
			{
				zWeapon.LastAttackedTargetPosition = zThreatInformationProvider.GetThreatPosition(threatTargets[0].UniqueId);
				QueueAttack(zWeapon, threatTargets[0]);
			}

			EndSample();
		}
		else
		{
			BeginSample("THREAT get targets");

			List<ITargetableThreat> possibleThreatTargets = zThreatInformationProvider.FindTargetableNonHotThreats(transform.GetLocalPosition2D(), PrimaryWeapon.AttackRange);
			
			EndSample();
			
			BeginSample("THREAT attack");

			if (possibleThreatTargets.Count > 0)
			{
				zWeapon.LastAttackedTargetPosition = zThreatInformationProvider.GetThreatPosition(possibleThreatTargets[0].UniqueId);
				QueueAttack(zWeapon, possibleThreatTargets[0]);
			}

			EndSample();
		}
		
		EndSample();
	}

	/// <summary>
	/// Reads PreShotTime from the balance data on every call. When it is positive, the weapon
	/// stores the target and any position override, and waits LaunchTime in LAUNCHING_ATTACK.
	/// Otherwise the attack sound plays and LaunchAttack fires at once. TowerFactory fills
	/// LaunchTime from that same PreShotTime, so the test and the delay agree for weapons built
	/// there.
	/// </summary>
	protected virtual void QueueAttack(TowerWeapon zWeapon, ITargetableEntity zTarget, Vector2? zPositionOverride = null)
	{
		TowerBalanceWeaponData data = SingletonMonoBehaviour<DataLibrary>.Instance.GetBalanceData().GetTower(Tower.TowerType).GetWeapon(zWeapon.WeaponType);
		if (data.AttackData.PreShotTime > 0)
		{
			zWeapon.QueuedAttackTargetUid = zTarget.UniqueId;
			zWeapon.QueuedAttackPositionOverride = zPositionOverride;
			zWeapon.LaunchTimeLeft = zWeapon.LaunchTime;
			zWeapon.State = eWeaponState.LAUNCHING_ATTACK;


			// During a delayed launch, FIREWALL_BLAST is the only attack type that plays a sound,
			// at the start of its charge.
			switch(zWeapon.AttackType)
			{
				case eTowerAttackType.FIREWALL_BLAST:
					SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("firewallBlastAttack");
                    break;
				default:
					// We don't do any charge up sounds for tower types yet
					break;
			}
		}
		else
		{
			// On the immediate path, FIREWALL_BLAST and unlisted attack types play no sound.
			switch(zWeapon.AttackType)
			{
				case eTowerAttackType.ESA_SCAN:
					SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("ESAScanAttack");
					break;
				case eTowerAttackType.WSA_SCAN:
					SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("WSAScanAttack");
					break;
				case eTowerAttackType.IPS_PROJECTILE:
					SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("projectileAttack");
					break;
				case eTowerAttackType.FIREWALL_BLAST:
					break;
				default:
					break;

			}

			LaunchAttack(zWeapon, zTarget.UniqueId, zPositionOverride);
		}
	}

	/// <summary>
	/// Puts the weapon into reload before raising the event, so listeners already see RELOADING.
	/// LastAttackSuccess stays false unless HandleTowerAttackResult later reports a hit. The event
	/// carries this tower's UniqueId, and its origin is the position override when one is given,
	/// else the tower's local position.
	/// </summary>
	protected virtual void LaunchAttack(TowerWeapon zWeapon, int zTargetUid, Vector2? zPositionOverride = null)
	{
		zWeapon.ReloadTimeLeft = zWeapon.ReloadTime;
		zWeapon.State = eWeaponState.RELOADING;
		zWeapon.LastAttackSuccess = false;

		TowerLaunchAttackEvent attack = new TowerLaunchAttackEvent(UniqueId);
		attack.principleTargetUid = zTargetUid;
		attack.weaponType = zWeapon.WeaponType;
		attack.towerType = Tower.TowerType;
		if (zPositionOverride != null)
		{
			attack.originPosition = zPositionOverride.Value;
		}
		else
		{
			attack.originPosition = transform.GetLocalPosition2D();
		}
		onLaunchAttackEvent.Trigger(attack);
	}


	/// <summary>
	/// Draws the range as a 50-segment ellipse in local space, turned into world points: the x
	/// radius is AttackRange and the y radius is AttackRange times ELLIPSE_RANGE_FACTOR. Segment i
	/// joins the angles 2πi/50 and 2π(i+1)/50, so i = 49 closes the loop back at angle 2π.
	/// </summary>
	private void DebugDrawRange()
	{
		float trueRange = PrimaryWeapon.AttackRange;
		float visualRange = GameConstants.ELLIPSE_RANGE_FACTOR * trueRange;

		float numSectors = 50;
		for (int i = 0; i < numSectors; ++i)
		{
			float ang1 = 2 * Mathf.PI * i / numSectors;
			float ang2 = 2 * Mathf.PI * (i + 1) / numSectors;

			Vector3 locPos1 = new Vector3(trueRange * Mathf.Cos(ang1), visualRange * Mathf.Sin(ang1), 0);
			Vector3 locPos2 = new Vector3(trueRange * Mathf.Cos(ang2), visualRange * Mathf.Sin(ang2), 0);

			var glob1 = transform.TransformPoint(locPos1);
			var glob2 = transform.TransformPoint(locPos2);

			Debug.DrawLine(glob1, glob2);
		}
	}

	/// <summary>
	/// Called by TowerFactory.GetOrInstantiate before a pooled controller is reactivated: it clears
	/// the tap, press and launch listeners, drops the tower data, then raises onReset.
	/// </summary>
	public void Reset()
	{
		OnTapped.RemoveAllListeners();
		OnPressed.RemoveAllListeners();
		OnLaunchAttack.RemoveAllListeners();

		tower = null;
		onReset.Trigger();
	}

	/// <summary>
	/// BeginSample and EndSample both have empty bodies, so the sample pairs in this class do
	/// nothing at runtime.
	/// </summary>
	private void BeginSample(string sample)
	{
	}

	private void EndSample()
	{
	}
}

#region DIRECTIONAL TOWER
/// <summary>
/// Adds facing to the standard tower animations. The vertical direction picks the "_front" or
/// "_back" animation and skin, and the horizontal direction is shown by the sign of the x scale.
/// </summary>
public class DirectionalTowerVisualController : StandardTowerVisualController
{	
	enum eVerticalDirection
	{
		FORWARDS,
		BACKWARDS
	}

	enum eHorizontalDirection
	{
		RIGHT,
		LEFT
	}

	/// <summary>
	/// Seconds the primary weapon must stay READY_TO_ATTACK before the vertical facing returns to
	/// FORWARDS.
	/// </summary>
	const float FACING_IDLE_WAIT = 3;

	eVerticalDirection currentVerticalDirection;
	eHorizontalDirection currentHorizontalDirection;
	float timeSpentIdle = 0;

	public override void UpdateVisuals(float zDeltaTime)
	{
		RefreshDirection(zDeltaTime);
		base.UpdateVisuals(zDeltaTime);
	}
	
	/// <summary>
	/// Appends the facing suffix to the base name; for example, SHOOT while BACKWARDS becomes
	/// "shoot_back".
	/// </summary>
	protected override void DetermineAnimationDetails(eTowerAnimation zAnimation, out string zAnimationName, out bool zShouldLoop)
	{
		base.DetermineAnimationDetails(zAnimation, out zAnimationName, out zShouldLoop);	
		switch(currentVerticalDirection)
		{
			case eVerticalDirection.FORWARDS:
				zAnimationName += "_front";
				break;
			case eVerticalDirection.BACKWARDS:
				zAnimationName += "_back";
				break;
			default:
				Debug.LogError("unrecognised facing direction " + currentVerticalDirection);
				break;
		}
		
	}

	/// <summary>
	/// Facing only changes while the tower is WEAPONS_HOT; in any other state the last direction is
	/// kept.
	/// </summary>
	void RefreshDirection(float zDeltaTime)
	{
		eTowerState state = Owner.Tower.State;
		switch(state)
		{
			case eTowerState.WEAPONS_HOT:
				UpdateDirectionFromPrimaryWeapon(zDeltaTime);
				break;
		}
	}

	void UpdateDirectionFromPrimaryWeapon(float zDeltaTime)
	{
		switch(Owner.PrimaryWeapon.State)
		{
			case eWeaponState.READY_TO_ATTACK:
				timeSpentIdle += zDeltaTime;
				
				DetermineFacingDirectionWhileIdle();
				RefreshHorizontalFlip(currentHorizontalDirection, currentVerticalDirection);
				RefreshSkin(currentVerticalDirection);
				break;
			case eWeaponState.LAUNCHING_ATTACK:
			case eWeaponState.RELOADING:
				// Resets the idle timer on every launching or reloading frame, so the 3-second
				// wait restarts after each attack.
				timeSpentIdle = 0;


				DetermineFacingDirectionFromTarget();
				RefreshHorizontalFlip(currentHorizontalDirection, currentVerticalDirection);
				RefreshSkin(currentVerticalDirection);
				break;
			default:
				UnityDebugLog.Log("unrecognised weapon state " + Owner.PrimaryWeapon.State);
				break;
		}
	}

	private void DetermineFacingDirectionFromTarget()
	{
		// A Vector2 difference stored into a Vector3, so z is 0: the target position minus the
		// tower's local position.
		Vector3 deltaBetweenTurretAndTarget = Owner.PrimaryWeapon.LastAttackedTargetPosition - Owner.transform.GetLocalPosition2D();
		currentHorizontalDirection = deltaBetweenTurretAndTarget.x >= 0 ? eHorizontalDirection.RIGHT : eHorizontalDirection.LEFT;
		// A target exactly level in x counts as RIGHT. The tower faces back only when the target
		// is at least 40 units higher; a target 30 units above still gives FORWARDS.
		currentVerticalDirection = deltaBetweenTurretAndTarget.y >= 40 ? eVerticalDirection.BACKWARDS : eVerticalDirection.FORWARDS;
	}

	void DetermineFacingDirectionWhileIdle()
	{
		// Only the vertical direction resets; the horizontal direction keeps its last value from
		// targeting.
		if (timeSpentIdle >= FACING_IDLE_WAIT && currentVerticalDirection != eVerticalDirection.FORWARDS)
		{
			currentVerticalDirection = eVerticalDirection.FORWARDS;
		}
	}

	private void RefreshSkin(eVerticalDirection zVerticalDirection)
	{
		string skinName = string.Empty;
		switch (zVerticalDirection)
		{
			case eVerticalDirection.FORWARDS:
				skinName += "front";
				break;
			case eVerticalDirection.BACKWARDS:
				skinName += "back";
				break;
			default:
				Debug.LogError("unrecognised facing direction " + zVerticalDirection);
				break;
		}
		EnsureSkinSet(skinName);
	}

	/// <summary>
	/// FORWARDS uses +1 for LEFT and -1 for RIGHT, and BACKWARDS reverses this, so the same
	/// horizontal direction flips sign between front and back.
	/// </summary>
	private void RefreshHorizontalFlip(eHorizontalDirection zHorizontalDirection, eVerticalDirection zVerticalDirection)
	{
		int scaleX;
		switch (zVerticalDirection)
		{
			case eVerticalDirection.FORWARDS:
				scaleX = (zHorizontalDirection == eHorizontalDirection.LEFT) ? 1 : -1;
				break;
			case eVerticalDirection.BACKWARDS:
				scaleX = (zHorizontalDirection == eHorizontalDirection.RIGHT) ? 1 : -1;
				break;
			default:
				Debug.LogError("unrecognised vertical dir " + zVerticalDirection);
				scaleX = 1;
				break;
		}

		EnsureScaleXMatchesSign(scaleX);
	}
}
#endregion

#region STANDARD TOWER
/// <summary>
/// Chooses tower animations from the owner's tower state and primary weapon state on each logic
/// update. It plays an animation when PlatformAnimations allows its priority and otherwise falls
/// back to SampleAnimation.
/// </summary>
public class StandardTowerVisualController : OwnedAnimatedEntityVisualController<TowerController>
{
	protected enum eTowerAnimation
	{
		IDLE,
		SHOOT,
		COOLING_DOWN,
		RELOAD,
	}

	/// <summary>
	/// True from the first LAUNCHING or RELOADING frame of an attack until the shoot animation
	/// reports it has finished.
	/// </summary>
	bool queuedAttackAnimationHasNotCompleted;
	/// <summary>
	/// Cleared when an attack's shoot animation is queued and set again on READY, so each attack
	/// cycle queues the shoot animation once.
	/// </summary>
	bool shouldQueueAttackAnimation = true;
	/// <summary>
	/// Allows one reload sound per attack cycle; it is re-armed together with
	/// shouldQueueAttackAnimation on READY.
	/// </summary>
	bool shouldReloadSoundPlay = true;
	/// <summary>
	/// Loaded from definition data on first read and kept for the life of this visual controller.
	/// </summary>
	float? cachedReloadAnimationLength;
	
	private float ReloadAnimationLength
	{
		get
		{
			if (cachedReloadAnimationLength == null)
			{
				cachedReloadAnimationLength = SingletonMonoBehaviour<DataLibrary>.Instance.GetDefinitionData().GetTower(Owner.Tower.TowerType).ReloadAnimationLength;
			}

			return cachedReloadAnimationLength.Value;
		}
	}

	/// <summary>
	/// Animation choice runs in the logic update, not in UpdateVisuals.
	/// </summary>
	public override void UpdateLogic(float zDeltaTime)
	{
		RefreshAnimatedVisuals(zDeltaTime);
	}

	public override void UpdateVisuals(float zDeltaTime)
	{
		base.UpdateVisuals(zDeltaTime);
	}

	void RefreshAnimatedVisuals(float zDeltaTime)
	{
		eTowerState state = Owner.Tower.State;
		switch(state)
		{
			case eTowerState.BUILDING:
				break;
			case eTowerState.WEAPONS_HOT:
				RefreshAnimatedVisualsBasedOnPrimaryWeapon(zDeltaTime);
				break;
			case eTowerState.READY_FOR_REMOVAL:
				EnsureVisualsSwitchedOff();
				break;
			default:
				Debug.LogError("Unrecognised tower state " + state);	
				break;
		}
	}

	/// <summary>
	/// Per attack, the shoot animation plays to completion first. Then, while ReloadTimeLeft is at
	/// least ReloadAnimationLength, the cooling-down loop plays, followed by the reload animation
	/// and its sound. For example, with a 5 s reload and a 1 s reload animation, the tower cools
	/// down until 1 s remains and then plays the reload.
	/// </summary>
	void RefreshAnimatedVisualsBasedOnPrimaryWeapon(float zDeltaTime)
	{
		switch(Owner.PrimaryWeapon.State)
		{
			case eWeaponState.READY_TO_ATTACK:
				shouldQueueAttackAnimation = true;
				shouldReloadSoundPlay = true;

				if (PlatformAnimations.CanPlayAnim(PlatformAnimations.eAnimationSource.TOWER, PlatformAnimations.eAnimationPriority.IDLE))
				{
					EnsureAnimationPlaying(eTowerAnimation.IDLE);
				}
				else
				{
					EnsureAnimationSample(eTowerAnimation.IDLE);
				}
				break;
			case eWeaponState.LAUNCHING_ATTACK:
			case eWeaponState.RELOADING:
				if (shouldQueueAttackAnimation)
				{
					shouldQueueAttackAnimation = false;
					queuedAttackAnimationHasNotCompleted = true;
				}

				if (queuedAttackAnimationHasNotCompleted)
				{
					if(PlatformAnimations.CanPlayAnim(PlatformAnimations.eAnimationSource.TOWER, PlatformAnimations.eAnimationPriority.ACTIVE_MAJOR))
					{
						EnsureAnimationPlaying(eTowerAnimation.SHOOT);
					}
					else
					{
						EnsureAnimationSample(eTowerAnimation.SHOOT);
					}

					if (CurrentAnimationHasFinished)
					{
						queuedAttackAnimationHasNotCompleted = false;
					}
				}
				else
				{
					float reloadTimeLeft = Owner.PrimaryWeapon.ReloadTimeLeft;
					if (reloadTimeLeft < ReloadAnimationLength)
					{
						if(PlatformAnimations.CanPlayAnim(PlatformAnimations.eAnimationSource.TOWER, PlatformAnimations.eAnimationPriority.ACTIVE_MINOR))
						{
							EnsureAnimationPlaying(eTowerAnimation.RELOAD);
						}
						else
						{
							EnsureAnimationSample(eTowerAnimation.RELOAD);
						}

						//Play the reload sound once
						if(shouldReloadSoundPlay)
						{
							shouldReloadSoundPlay = false;

							// The sound key is the attack type's enum name after "reload_", for
							// example "reload_IPS_PROJECTILE".
							SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("reload_" + Owner.PrimaryWeapon.AttackType.ToString());
						}
					}
					else
					{
						if (PlatformAnimations.CanPlayAnim(PlatformAnimations.eAnimationSource.TOWER, PlatformAnimations.eAnimationPriority.ACTIVE_MAJOR))
						{
							EnsureAnimationPlaying(eTowerAnimation.COOLING_DOWN);
						}
						else
						{
							EnsureAnimationSample(eTowerAnimation.COOLING_DOWN);
						}
					}	
				}
				break;
			default:
				UnityDebugLog.Log("unrecognised weapon state " + Owner.PrimaryWeapon.State);
				break;
		}
	}

	private void EnsureAnimationPlaying(eTowerAnimation zAnimation)
	{
		string name;
		bool loop;
		DetermineAnimationDetails(zAnimation, out name, out loop);
		EnsureAnimationPlaying(name, loop);
	}

	/// <summary>
	/// Uses the same name mapping as EnsureAnimationPlaying, but the loop flag is ignored when
	/// sampling.
	/// </summary>
	private void EnsureAnimationSample(eTowerAnimation zAnimation)
	{
		string name;
		bool loop;
		DetermineAnimationDetails(zAnimation, out name, out loop);
		SampleAnimation(name);
	}
	
	/// <summary>
	/// Virtual so DirectionalTowerVisualController can add a facing suffix; an unlisted animation
	/// logs a warning and falls back to a looping "idle".
	/// </summary>
	protected virtual void DetermineAnimationDetails(eTowerAnimation zAnimation, out string zName, out bool zShouldLoop)
	{
		switch (zAnimation)
		{
			case eTowerAnimation.IDLE:
				zName = "idle";
				zShouldLoop = true;
				break;
			case eTowerAnimation.SHOOT:
				zName = "shoot";
				zShouldLoop = false;
				break;
			case eTowerAnimation.COOLING_DOWN:
				zName = "coolingdown";
				zShouldLoop = true;
				break;
			case eTowerAnimation.RELOAD:
				zName = "reload";
				zShouldLoop = false;
				break;
			default:
				Debug.LogWarning("unrepresented animation" + zAnimation);	
				zName = "idle";
				zShouldLoop = true;
				break;
		}
	}
}
#endregion
