/*
 * Drives a traffic entity's sprite animation, skin, flip and question-mark marker from its owner's
 * traffic state on each logic tick. While the entity follows a path, DetermineMovementDirection
 * sorts the step from current to next position into a vertical and a horizontal direction. That
 * step runs first because the flip, the skin name and the animation name are all built from the
 * two direction fields it writes. While the entity is being trashed, the shadow is hidden and the
 * non-looping trashed clip runs until it ends, which sets FinalAnimationsComplete. Whether a clip
 * plays or is only sampled depends on PlatformAnimations allowing the given priority, and Reset
 * restores the default look.
 */
using UnityEngine;

public class AnimatedTrafficVisualController : OwnedAnimatedEntityVisualController<TrafficController>
{
	enum eTrafficAnimation
	{
		MOVING,
		TRASHED
	}

	enum eTrafficSkin
	{
		UNSCANNED,
		SCANNED
	}

	enum eVerticalDirection
	{
		NONE,
		DOWN,
		UP
	}

	enum eHorizontalDirection
	{
		NONE,
		RIGHT,
		LEFT
	}

	/// <summary>
	/// Angles are in degrees. The DIRECTIONAL pair is used when hasDirectionalAnimations is set,
	/// and its wider dead zones mean a diagonal must lean further before it counts as vertical or
	/// horizontal.
	/// </summary>
	private const float VERTICAL_ANGLE_THRESHOLD_DIRECTIONAL = 20f;

	private const float HORIZONTAL_ANGLE_THRESHOLD_DIRECTIONAL = 28f;

	private const float VERTICAL_ANGLE_THRESHOLD = 10f;

	private const float HORIZONTAL_ANGLE_THRESHOLD = 10f;

	/// <summary>
	/// Set once the trashed clip has finished and cleared only by Reset, so it stays true for the
	/// rest of the entity's removal.
	/// </summary>
	private bool finalAnimationsComplete;

	[SerializeField]
	private GameObject questionMark;

	[SerializeField]
	private GameObject shadow;

	/// <summary>
	/// When set, animation names get a direction suffix, the wider thresholds apply, and the flip
	/// sign also depends on the vertical direction.
	/// </summary>
	[SerializeField]
	private bool hasDirectionalAnimations;

	/// <summary>
	/// When set, skin names get a direction prefix, and the unscanned skin is named "unscanned"
	/// rather than "default".
	/// </summary>
	[SerializeField]
	private bool hasDirectionalSkins;

	/// <summary>
	/// Written only by DetermineMovementDirection and read by the flip, skin and animation naming.
	/// The vertical direction starts at NONE and the horizontal at RIGHT.
	/// </summary>
	private AnimatedTrafficVisualController.eVerticalDirection currentVerticalDirection;

	private AnimatedTrafficVisualController.eHorizontalDirection currentHorizontalDirection = AnimatedTrafficVisualController.eHorizontalDirection.RIGHT;

	public bool FinalAnimationsComplete
	{
		get
		{
			return this.finalAnimationsComplete;
		}
	}

	private Vector2 CurrentPosition
	{
		get
		{
			return base.Owner.CurrentPosition;
		}
	}

	private Vector2 NextPosition
	{
		get
		{
			return base.Owner.NextPosition;
		}
	}

	public override void UpdateLogic(float zDeltaTime)
	{
		switch (base.Owner.Traffic.State)
		{
		case eTrafficState.FOLLOWING_PATH:
			this.DetermineMovementDirection(zDeltaTime);
			this.RefreshHorizontalFlip(this.currentHorizontalDirection, this.currentVerticalDirection);
			this.RefreshJudgementVisuals();
			// When the platform refuses this priority, only a single sampled pose is set rather
			// than a running clip.
			if (PlatformAnimations.CanPlayAnim(PlatformAnimations.eAnimationSource.TRAFFIC, PlatformAnimations.eAnimationPriority.ACTIVE_MINOR))
			{
				this.EnsureAnimationPlaying(AnimatedTrafficVisualController.eTrafficAnimation.MOVING);
			}
			else
			{
				this.EnsureAnimationSample(AnimatedTrafficVisualController.eTrafficAnimation.MOVING);
			}
			break;
		case eTrafficState.BEING_TRASHED:
			this.shadow.SetActive(false);
			if (PlatformAnimations.CanPlayAnim(PlatformAnimations.eAnimationSource.TRAFFIC, PlatformAnimations.eAnimationPriority.ACTIVE_MAJOR))
			{
				this.EnsureAnimationPlaying(AnimatedTrafficVisualController.eTrafficAnimation.TRASHED);
			}
			else
			{
				this.EnsureAnimationSample(AnimatedTrafficVisualController.eTrafficAnimation.TRASHED);
			}
			// Polled every tick while trashed. The flag latches true and nothing here clears it
			// again.
			if (base.CurrentAnimationHasFinished)
			{
				this.finalAnimationsComplete = true;
			}
			break;
		case eTrafficState.REACHED_GATE:
		case eTrafficState.READY_FOR_REMOVAL:
			base.EnsureVisualsSwitchedOff();
			break;
		default:
			UnityEngine.Debug.LogError("unrecognised state " + base.Owner.Traffic.State);
			break;
		}
	}

	public override void UpdateVisuals(float zDeltaTime)
	{
		base.UpdateVisuals(zDeltaTime);
	}

	/// <summary>
	/// The vertical probe mirrors x to positive, so its angle from Vector2.right measures only the
	/// tilt above or below horizontal, and the factor converts radians to degrees. Example with
	/// hasDirectionalAnimations off: movement (0.1, 1) gives a vertical angle of about 84°, which
	/// is over 10, so the result is UP. Its horizontal angle from up is about 5.7°, which is at
	/// most 10, so the result is NONE. The two dead zones cannot both hold for one vector, so at
	/// least one axis always gets a direction.
	/// </summary>
	private void DetermineMovementDirection(float zDeltaTime)
	{
		Vector2 currentPosition = this.CurrentPosition;
		Vector2 nextPosition = this.NextPosition;
		Vector2 movement = nextPosition - currentPosition;
		// A zero step leaves both fields as they were, so a stationary entity keeps its last
		// facing.
		if (movement == Vector2.zero)
		{
			return;
		}
		Vector2 verticalProbe = new Vector2(Mathf.Abs(movement.x), movement.y);
		float verticalAngle = UnityVectorHelper.AngleFromTo(Vector2.right, verticalProbe) * 57.29578f;
		float verticalThreshold = (!this.hasDirectionalAnimations) ? VERTICAL_ANGLE_THRESHOLD : VERTICAL_ANGLE_THRESHOLD_DIRECTIONAL;
		if (Mathf.Abs(verticalAngle) <= verticalThreshold)
		{
			this.currentVerticalDirection = AnimatedTrafficVisualController.eVerticalDirection.NONE;
		}
		else
		{
			this.currentVerticalDirection = ((movement.y < 0f) ? AnimatedTrafficVisualController.eVerticalDirection.DOWN : AnimatedTrafficVisualController.eVerticalDirection.UP);
		}
		Vector2 horizontalProbe = new Vector2(movement.x, Mathf.Abs(movement.y));
		float horizontalAngle = UnityVectorHelper.AngleFromTo(Vector2.up, horizontalProbe) * 57.29578f;
		float horizontalThreshold = (!this.hasDirectionalAnimations) ? HORIZONTAL_ANGLE_THRESHOLD : HORIZONTAL_ANGLE_THRESHOLD_DIRECTIONAL;
		if (Mathf.Abs(horizontalAngle) <= horizontalThreshold)
		{
			this.currentHorizontalDirection = AnimatedTrafficVisualController.eHorizontalDirection.NONE;
		}
		else
		{
			this.currentHorizontalDirection = ((movement.x < 0f) ? AnimatedTrafficVisualController.eHorizontalDirection.LEFT : AnimatedTrafficVisualController.eHorizontalDirection.RIGHT);
		}
	}

	/// <summary>
	/// The initial false value of shouldLoop is always overwritten by DetermineAnimationDetails
	/// before use.
	/// </summary>
	private void EnsureAnimationPlaying(AnimatedTrafficVisualController.eTrafficAnimation zAnimation)
	{
		string animationName;
		bool shouldLoop = false;
		this.DetermineAnimationDetails(zAnimation, out animationName, out shouldLoop);
		base.EnsureAnimationPlaying(animationName, shouldLoop);
	}

	/// <summary>
	/// Sampling sets a single pose, so the loop flag returned alongside the name goes unused.
	/// </summary>
	private void EnsureAnimationSample(AnimatedTrafficVisualController.eTrafficAnimation zAnimation)
	{
		string animationName;
		bool shouldLoop;
		this.DetermineAnimationDetails(zAnimation, out animationName, out shouldLoop);
		this.SampleAnimation(animationName);
	}

	/// <summary>
	/// The name is built as a base clip name plus an optional direction suffix. Example: MOVING
	/// with UP and RIGHT gives "moving_back", UP with NONE gives "moving_up", and a vertical NONE
	/// gives "moving_side". An unknown animation falls back to a looping "moving".
	/// </summary>
	private void DetermineAnimationDetails(AnimatedTrafficVisualController.eTrafficAnimation zAnimation, out string animationName, out bool shouldLoop)
	{
		switch (zAnimation)
		{
		case AnimatedTrafficVisualController.eTrafficAnimation.MOVING:
			animationName = "moving";
			shouldLoop = true;
			break;
		case AnimatedTrafficVisualController.eTrafficAnimation.TRASHED:
			animationName = "trashed";
			shouldLoop = false;
			break;
		default:
			UnityEngine.Debug.LogWarning("unrepresented animation" + zAnimation);
			animationName = "moving";
			shouldLoop = true;
			break;
		}
		if (this.hasDirectionalAnimations)
		{
			switch (this.currentVerticalDirection)
			{
			case AnimatedTrafficVisualController.eVerticalDirection.NONE:
				animationName += "_side";
				break;
			case AnimatedTrafficVisualController.eVerticalDirection.UP:
				animationName += ((this.currentHorizontalDirection == AnimatedTrafficVisualController.eHorizontalDirection.NONE) ? "_up" : "_back");
				break;
			case AnimatedTrafficVisualController.eVerticalDirection.DOWN:
				animationName += ((this.currentHorizontalDirection == AnimatedTrafficVisualController.eHorizontalDirection.NONE) ? "_down" : "_front");
				break;
			default:
				UnityEngine.Debug.LogError("unsupported vertical direction " + this.currentVerticalDirection);
				animationName += "_front";
				break;
			}
		}
	}

	/// <summary>
	/// Decision order: an unjudged entity gets the unscanned skin and no marker. A judged entity
	/// with no concealed threat gets the scanned skin. A concealed threat that is not hot, or that
	/// was judged by an upgraded tower, gets the unscanned skin and no marker. Only a hot concealed
	/// threat judged without an upgraded tower shows the question mark.
	/// </summary>
	private void RefreshJudgementVisuals()
	{
		bool hasBeenJudged = base.Owner.Traffic.HasBeenJudged;
		bool judgedByUpgradedTower = hasBeenJudged && base.Owner.Traffic.HasBeenMarkedForJudgmentByUpgradedTower;
		bool hasConcealedThreat = base.Owner.Traffic.ConcealedThreatType != eThreatType.NONE;
		bool containsHotThreat = base.Owner.Traffic.ContainsHotThreat;
		if (hasBeenJudged)
		{
			if (!hasConcealedThreat)
			{
				this.questionMark.SetActive(false);
				this.EnsureSkinSet(AnimatedTrafficVisualController.eTrafficSkin.SCANNED);
			}
			else if (!containsHotThreat || judgedByUpgradedTower)
			{
				this.questionMark.SetActive(false);
				this.EnsureSkinSet(AnimatedTrafficVisualController.eTrafficSkin.UNSCANNED);
			}
			else
			{
				this.questionMark.SetActive(true);
				this.EnsureSkinSet(AnimatedTrafficVisualController.eTrafficSkin.UNSCANNED);
			}
		}
		else
		{
			this.questionMark.SetActive(false);
			this.EnsureSkinSet(AnimatedTrafficVisualController.eTrafficSkin.UNSCANNED);
		}
	}

	/// <summary>
	/// The direction prefix comes first and the skin state second. Example: directional skins
	/// moving DOWN and LEFT while SCANNED give "front_scanned", and DOWN with NONE gives
	/// "down_scanned". Without directional skins, UNSCANNED is just "default".
	/// </summary>
	private void EnsureSkinSet(AnimatedTrafficVisualController.eTrafficSkin zTrafficSkin)
	{
		string skinName = string.Empty;
		if (this.hasDirectionalSkins)
		{
			switch (this.currentVerticalDirection)
			{
			case AnimatedTrafficVisualController.eVerticalDirection.NONE:
				skinName += "side_";
				break;
			case AnimatedTrafficVisualController.eVerticalDirection.UP:
				skinName += ((this.currentHorizontalDirection == AnimatedTrafficVisualController.eHorizontalDirection.NONE) ? "up_" : "back_");
				break;
			case AnimatedTrafficVisualController.eVerticalDirection.DOWN:
				skinName += ((this.currentHorizontalDirection == AnimatedTrafficVisualController.eHorizontalDirection.NONE) ? "down_" : "front_");
				break;
			default:
				UnityEngine.Debug.LogError("unsupported vertical direction " + this.currentVerticalDirection);
				skinName += "front_";
				break;
			}
		}
		switch (zTrafficSkin)
		{
		case AnimatedTrafficVisualController.eTrafficSkin.SCANNED:
			skinName += "scanned";
			break;
		case AnimatedTrafficVisualController.eTrafficSkin.UNSCANNED:
			skinName += ((!this.hasDirectionalSkins) ? "default" : "unscanned");
			break;
		default:
			UnityEngine.Debug.LogError("unrecognised traffic skin " + zTrafficSkin);
			skinName += "default";
			break;
		}
		base.EnsureSkinSet(skinName);
	}

	/// <summary>
	/// Hides the marker until the first judgement refresh decides whether it should show.
	/// </summary>
	private void Awake()
	{
		this.questionMark.SetActive(false);
	}

	/// <summary>
	/// A NONE horizontal direction leaves the current X scale as it was. Without directional
	/// animations, LEFT gives +1 and RIGHT gives -1. With them, the same mapping holds for NONE or
	/// DOWN, but moving UP inverts it, so RIGHT gives +1.
	/// </summary>
	private void RefreshHorizontalFlip(AnimatedTrafficVisualController.eHorizontalDirection zHorizontalDirection, AnimatedTrafficVisualController.eVerticalDirection zVerticalDirection)
	{
		if (zHorizontalDirection == AnimatedTrafficVisualController.eHorizontalDirection.NONE)
		{
			return;
		}
		int sign;
		if (this.hasDirectionalAnimations)
		{
			switch (zVerticalDirection)
			{
			case AnimatedTrafficVisualController.eVerticalDirection.NONE:
			case AnimatedTrafficVisualController.eVerticalDirection.DOWN:
				sign = ((zHorizontalDirection != AnimatedTrafficVisualController.eHorizontalDirection.LEFT) ? -1 : 1);
				break;
			case AnimatedTrafficVisualController.eVerticalDirection.UP:
				sign = ((zHorizontalDirection != AnimatedTrafficVisualController.eHorizontalDirection.RIGHT) ? -1 : 1);
				break;
			default:
				UnityEngine.Debug.LogError("unrecognised vertical dir " + zVerticalDirection);
				sign = 1;
				break;
			}
		}
		else
		{
			sign = ((zHorizontalDirection != AnimatedTrafficVisualController.eHorizontalDirection.LEFT) ? -1 : 1);
		}
		base.EnsureScaleXMatchesSign(sign);
	}

	/// <summary>
	/// The flip is computed as if the entity were moving right and up: that gives +1 with
	/// directional animations and -1 without. The stored direction fields are not changed, so the
	/// skin and animation names still use the last recorded facing.
	/// </summary>
	public override void Reset()
	{
		base.Reset();
		this.RefreshHorizontalFlip(AnimatedTrafficVisualController.eHorizontalDirection.RIGHT, AnimatedTrafficVisualController.eVerticalDirection.UP);
		this.finalAnimationsComplete = false;
		this.EnsureSkinSet(AnimatedTrafficVisualController.eTrafficSkin.UNSCANNED);
		this.EnsureAnimationPlaying(AnimatedTrafficVisualController.eTrafficAnimation.MOVING);
		this.EnsureVisualsSwitchedOn();
		this.questionMark.SetActive(false);
		this.shadow.SetActive(true);
	}
}
