/*
 * Animates a traffic-scanning tower from the state of its primary weapon. It stays idle while the
 * weapon is ready; during launch and reload it plays a scan animation, then a good or bad traffic
 * result, then returns to idle. Scan and bad-traffic clips are chosen by the direction to the last
 * attacked target. Two flags track progress through that sequence and are cleared each time the
 * weapon is ready again. Where PlatformAnimations does not allow playback at the needed priority,
 * the clip is sampled instead of played.
 */
using UnityEngine;

public class TrafficTowerVisualController : OwnedAnimatedEntityVisualController<TowerController>
{
	protected enum eTrafficTowerAnimation
	{
		IDLE,
		SCANNING,
		GOOD_TRAFFIC,
		BAD_TRAFFIC
	}

	private enum eVerticalDirection
	{
		FORWARDS,
		BACKWARDS
	}

	private enum eHorizontalDirection
	{
		NONE,
		RIGHT,
		LEFT
	}

	/// <summary>
	/// Targets within this many degrees of straight up or down get a front or back clip with no
	/// side suffix.
	/// </summary>
	private const float HORIZONTAL_ANGLE_THRESHOLD = 35.0f;

	private eVerticalDirection currentVerticalDirection;
	private eHorizontalDirection currentHorizontalDirection;

	/// <summary>
	/// Progress through one attack cycle; both flags are cleared when the weapon returns to
	/// READY_TO_ATTACK.
	/// </summary>
	private bool scanAnimationHasCompleted;
	private bool resultAnimationHasCompleted;

	public override void UpdateLogic(float zDeltaTime)
	{
		RefreshAnimatedVisuals(zDeltaTime);
	}

	public override void UpdateVisuals(float zDeltaTime)
	{
		base.UpdateVisuals(zDeltaTime);
	}

	private void RefreshAnimatedVisuals(float zDeltaTime)
	{
		eTowerState currentTowerStatus = Owner.Tower.State;

		switch (currentTowerStatus)
		{
			// No animation change happens while the tower is building.
			case eTowerState.BUILDING:
				break;
			case eTowerState.WEAPONS_HOT:
				// refresh based on the tower weapon current status
				RefreshAnimatedVisualsBasedOnPrimaryWeapon(zDeltaTime);
				break;
			case eTowerState.READY_FOR_REMOVAL:
				EnsureVisualsSwitchedOff();
				break;
			default:
				Debug.LogError("Unrecognised tower state " + currentTowerStatus);
				break;
		}

	}

	private void RefreshAnimatedVisualsBasedOnPrimaryWeapon(float zDeltaTime)
	{
		TowerWeapon weapon = Owner.PrimaryWeapon;

		switch (weapon.State)
		{
			case eWeaponState.READY_TO_ATTACK:
				scanAnimationHasCompleted = false;
				resultAnimationHasCompleted = false;
				if (PlatformAnimations.CanPlayAnim(PlatformAnimations.eAnimationSource.TOWER, PlatformAnimations.eAnimationPriority.IDLE))
				{
					EnsureAnimationPlaying(eTrafficTowerAnimation.IDLE);
				}
				else
				{
					EnsureAnimationSample(eTrafficTowerAnimation.IDLE);
				}
				break;
			case eWeaponState.LAUNCHING_ATTACK:
			case eWeaponState.RELOADING:
				RefreshFacingDirectionFromTarget();

				bool attackWasASuccess = Owner.PrimaryWeapon.LastAttackSuccess;
				if (!scanAnimationHasCompleted)
				{
					if (PlatformAnimations.CanPlayAnim(PlatformAnimations.eAnimationSource.TOWER, PlatformAnimations.eAnimationPriority.ACTIVE_MAJOR))
					{
						EnsureAnimationPlaying(eTrafficTowerAnimation.SCANNING);
					}
					else
					{
						EnsureAnimationSample(eTrafficTowerAnimation.SCANNING);
					}

					// A successful attack ends the scan stage at once, so the result clip starts
					// without waiting for the scan clip to finish.
					if (CurrentAnimationHasFinished || attackWasASuccess)
					{
						scanAnimationHasCompleted = true;
					}
				}
				else if (!resultAnimationHasCompleted)
				{
					// LastAttackSuccess is read again on each tick, so the result clip follows its
					// current value until the clip finishes.
					if (attackWasASuccess)
					{
						if (PlatformAnimations.CanPlayAnim(PlatformAnimations.eAnimationSource.TOWER, PlatformAnimations.eAnimationPriority.ACTIVE_MAJOR))
						{
							EnsureAnimationPlaying(eTrafficTowerAnimation.BAD_TRAFFIC);
						}
						else
						{
							EnsureAnimationSample(eTrafficTowerAnimation.BAD_TRAFFIC);
						}
					}
					else
					{
						if (PlatformAnimations.CanPlayAnim(PlatformAnimations.eAnimationSource.TOWER, PlatformAnimations.eAnimationPriority.ACTIVE_MAJOR))
						{
							EnsureAnimationPlaying(eTrafficTowerAnimation.GOOD_TRAFFIC);
						}
						else
						{
							EnsureAnimationSample(eTrafficTowerAnimation.GOOD_TRAFFIC);
						}

					}

					if (CurrentAnimationHasFinished)
					{
						resultAnimationHasCompleted = true;
					}
				}
				else if (resultAnimationHasCompleted)
				{
					if (PlatformAnimations.CanPlayAnim(PlatformAnimations.eAnimationSource.TOWER, PlatformAnimations.eAnimationPriority.IDLE))
					{
						EnsureAnimationPlaying(eTrafficTowerAnimation.IDLE);
					}
					else
					{
						EnsureAnimationSample(eTrafficTowerAnimation.IDLE);
					}
				}
				break;
			default:
				UnityDebugLog.Log("unrecognised weapon state " + weapon.State, null);
				break;
		}
	}

	private void RefreshFacingDirectionFromTarget()
	{
		Vector2 attackTargetPosition = Owner.PrimaryWeapon.LastAttackedTargetPosition;
		Vector2 towerPosition = Owner.transform.GetLocalPosition2D();

		Vector2 vectorToTarget = attackTargetPosition - towerPosition;

		// Folding y to its absolute value makes the angle from up the same for targets above and
		// below. For example, (0.5, -2) folds to (0.5, 2), which is about 14 degrees, so no side
		// is set, and its negative y gives FORWARDS. By contrast, (2, 1) is about 63 degrees, so
		// the side is RIGHT.
		Vector2 flippedVectorToTarget = new Vector2(vectorToTarget.x, Mathf.Abs(vectorToTarget.y));
		float angleToTarget = UnityVectorHelper.AngleFromTo(Vector2.up, flippedVectorToTarget) * Mathf.Rad2Deg;

		if (Mathf.Abs(angleToTarget) <= HORIZONTAL_ANGLE_THRESHOLD)
		{
			currentHorizontalDirection = eHorizontalDirection.NONE;
		}
		else
		{
			currentHorizontalDirection = vectorToTarget.x >= 0.0f ? eHorizontalDirection.RIGHT : eHorizontalDirection.LEFT;
		}

		// A target level with the tower, with a y of zero, counts as BACKWARDS.
		currentVerticalDirection = vectorToTarget.y >= 0.0f ? eVerticalDirection.BACKWARDS : eVerticalDirection.FORWARDS;

	}

	private void EnsureAnimationPlaying(eTrafficTowerAnimation zAnimation)
	{
		string name;
		bool shouldLoop;

		DetermineAnimationDetails(zAnimation, out name, out shouldLoop);
		EnsureAnimationPlaying(name, shouldLoop);
	}

	private void EnsureAnimationSample(eTrafficTowerAnimation zAnimation)
	{
		string name;
		bool shouldLoop;

		DetermineAnimationDetails(zAnimation, out name, out shouldLoop);
		// Sampling ignores the loop flag.
		SampleAnimation(name);
	}

	/// <summary>
	/// Protected and virtual, so a subclass can supply different clip names for the same four
	/// states.
	/// </summary>
	protected virtual void DetermineAnimationDetails(eTrafficTowerAnimation zAnimation, out string zName, out bool zShouldLoop)
	{
		switch (zAnimation)
		{
			case eTrafficTowerAnimation.IDLE:
				{
					zName = "idle";
					zShouldLoop = true;
					break;
				}
			case eTrafficTowerAnimation.SCANNING:
				{
					zName = "scanning";
					// Names are built from parts: a FORWARDS target to the LEFT gives
					// scanning_frontr, and a BACKWARDS target with no side gives scanning_back.
					zName += (currentVerticalDirection == eVerticalDirection.FORWARDS ? "_front" : "_back");
					if (currentHorizontalDirection != eHorizontalDirection.NONE)
					{
						zName += (currentHorizontalDirection == eHorizontalDirection.LEFT ? "r" : "l");
					}
					zShouldLoop = false;
					break;
				}
			case eTrafficTowerAnimation.GOOD_TRAFFIC:
				{
					zName = "goodtraffic";
					zShouldLoop = false;
					break;
				}
			case eTrafficTowerAnimation.BAD_TRAFFIC:
				{
					zName = "badtraffic";
					zName += (currentVerticalDirection == eVerticalDirection.FORWARDS ? "_front" : "_back");
					if (currentHorizontalDirection != eHorizontalDirection.NONE)
					{
						zName += (currentHorizontalDirection == eHorizontalDirection.LEFT ? "r" : "l");
					}
					zShouldLoop = false;
					break;
				}
			// Any other value logs a warning and falls back to the looping idle clip.
			default:
				{
					Debug.LogWarning("unrepresented animation" + zAnimation);
					zName = "idle";
					zShouldLoop = true;
					break;
				}
		}
	}
}
