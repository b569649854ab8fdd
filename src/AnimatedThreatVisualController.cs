/*
 * Chooses and plays a path-following threat's movement animation from the direction between its
 * current and next position. Each logic update in the FOLLOWING_PATH state works out a vertical
 * and a horizontal direction and flips the sprite's X scale to match the horizontal one. It then
 * builds an animation name from the threat type, plus a direction suffix when directional
 * animations are enabled, and either plays it or only samples it, depending on whether threat
 * animations may currently play. The infecting, dying and removal states switch the visuals off,
 * and Reset switches them back on. The two direction fields persist between updates and are read
 * when the animation name is built.
 */
using UnityEngine;

/// <summary>
/// Animated threat visual controller.
/// </summary>
public class AnimatedThreatVisualController : OwnedAnimatedEntityVisualController<ThreatController>
{
    /// <summary>
    /// When false, the animation name never gets a direction suffix, and only the X flip shows
    /// direction.
    /// </summary>
    [SerializeField]
    private bool hasDirectionalAnimations = false;

    /// <summary>
    /// Degrees from the horizontal within which movement counts as purely sideways, so no vertical
    /// direction is set.
    /// </summary>
    private const float VERTICAL_ANGLE_THRESHOLD = 20f;
    /// <summary>
    /// Degrees from the vertical within which movement counts as purely up or down, so no
    /// horizontal direction is set.
    /// </summary>
    private const float HORIZONTAL_ANGLE_THRESHOLD = 20f;

    private Vector2 CurrentPosition
    {
        get { return Owner.CurrentPosition; }
    }

    private Vector2 NextPosition
    {
        get { return Owner.NextPosition; }
    }

    private enum eThreatAnimation
    {
        MOVING,
    };

    private enum eVerticalDirection
    {
        NONE,
        DOWN,
        UP
    };

    private eVerticalDirection currentVerticalDirection;

    private enum eHorizontalDirection
    {
        NONE,
        RIGHT,
        LEFT
    };
    /// <summary>
    /// Starts as LEFT, which keeps the default positive X scale until real movement is seen.
    /// </summary>
    private eHorizontalDirection currentHorizontalDirection = eHorizontalDirection.LEFT;
	
	public override void UpdateLogic(float zDeltaTime)
	{
        switch (Owner.Threat.State)
        {
            case eThreatState.FOLLOWING_PATH:
                DetermineMovementDirection(zDeltaTime);

                RefreshHorizontalFlip(currentHorizontalDirection);

                // When threat animations may not play at this priority, the moving clip is only
                // sampled instead of being played.
                if (PlatformAnimations.CanPlayAnim(PlatformAnimations.eAnimationSource.THREAT, PlatformAnimations.eAnimationPriority.ACTIVE_MINOR))
                {
                    EnsureAnimationPlaying(eThreatAnimation.MOVING);
                }
                else
                {
                    EnsureAnimationSample(eThreatAnimation.MOVING);
                }
                
                break;
            case eThreatState.INFECTING_HUB:
            case eThreatState.DYING:
            case eThreatState.READY_FOR_REMOVAL:
				// The same switch-off is used for all three non-moving states, so no animation
				// runs once a threat stops following its path.
				EnsureVisualsSwitchedOff();
                break;
            default:
                Debug.LogError("unrecognised state " + Owner.Threat.State);
                break;
        }
	}
	
	public override void UpdateVisuals(float zDeltaTime)
	{
        base.UpdateVisuals(zDeltaTime);
	}
	
	/// <summary>
	/// zDeltaTime is not used. A zero step between positions returns early and keeps the last
	/// directions, so a threat that stands still keeps its facing.
	/// </summary>
	private void DetermineMovementDirection(float zDeltaTime)
	{
        Vector2 currentPos = CurrentPosition;
        Vector2 nextPos = NextPosition;

        Vector2 directionVector = nextPos - currentPos;
        if (directionVector == Vector2.zero)
        {
            return;
        }

        // Mirroring x to its absolute value makes the angle from Vector2.right depend only on how
        // steep the motion is. For example, (10, 2) gives about 11 degrees, which is within 20, so
        // the vertical direction is NONE.
        Vector2 verticalVector = new Vector2(Mathf.Abs(directionVector.x), directionVector.y);
        float verticalAngle = UnityVectorHelper.AngleFromTo(Vector2.right, verticalVector) * Mathf.Rad2Deg;
        if (Mathf.Abs(verticalAngle) <= VERTICAL_ANGLE_THRESHOLD) 
        {
            currentVerticalDirection = eVerticalDirection.NONE;
        }
        else 
        {
			// A y of exactly zero counts as UP, but such a vector always falls within the
			// threshold above.
			currentVerticalDirection = directionVector.y >= 0f ? eVerticalDirection.UP : eVerticalDirection.DOWN;
        }

        // Mirroring y lets the angle from Vector2.up measure closeness to vertical. For example,
        // (1, 10) gives about 6 degrees, so the horizontal direction is NONE, while its vertical
        // angle of about 84 degrees gives UP. A diagonal such as (10, 10) is past both thresholds,
        // giving UP and RIGHT.
        Vector2 horizontalVector = new Vector2(directionVector.x, Mathf.Abs(directionVector.y));
        float horizontalAngle = UnityVectorHelper.AngleFromTo(Vector2.up, horizontalVector) * Mathf.Rad2Deg;

        if (Mathf.Abs(horizontalAngle) <= HORIZONTAL_ANGLE_THRESHOLD)
        {
            currentHorizontalDirection = eHorizontalDirection.NONE;
        }
        else 
        {
			currentHorizontalDirection = directionVector.x >= 0f ? eHorizontalDirection.RIGHT : eHorizontalDirection.LEFT;
        }
	}
	
	private void EnsureAnimationPlaying(eThreatAnimation zAnimation)
	{
        string animationName;
        bool shouldLoop = false;

        DetermineAnimationDetails(zAnimation, out animationName, out shouldLoop);

		EnsureAnimationPlaying(animationName, shouldLoop);
	}
    
    private void EnsureAnimationSample(eThreatAnimation animation)
    {
        string animationName;
        bool shouldLoop = false;

        DetermineAnimationDetails(animation, out animationName, out shouldLoop);

        SampleAnimation(animationName);
    }

    /// <summary>
    /// The base name depends on the threat type. The suffix then depends on both direction fields:
    /// NONE vertically gives "_side", and DOWN or UP give "_down"/"_up" when the horizontal
    /// direction is NONE and "_front"/"_back" otherwise. For example, a HOT_HACKER moving
    /// diagonally upward gets "moving_advanced_back".
    /// </summary>
    private void DetermineAnimationDetails(eThreatAnimation zAnimation, out string animationName, out bool shouldLoop)
    {
        switch (zAnimation)
        {
            case eThreatAnimation.MOVING:
                if (Owner.Threat.ThreatType == eThreatType.HOT_HACKER)
                {
                    animationName = "moving_advanced";
                }
                else
                {
                    animationName = "moving";
                }
                shouldLoop = true;

                break;
            default:
                Debug.LogWarning("unrepresented animation" + zAnimation);
                animationName = "moving";
                shouldLoop = true;
                break;
        }

        if (hasDirectionalAnimations)
        {
            switch (currentVerticalDirection)
            {
                case eVerticalDirection.NONE:
                    animationName += "_side";
                    break;
                case eVerticalDirection.DOWN:
                    animationName += (currentHorizontalDirection == eHorizontalDirection.NONE) ? "_down" : "_front";
                    break;
                case eVerticalDirection.UP:
                    animationName += (currentHorizontalDirection == eHorizontalDirection.NONE) ? "_up" : "_back";
                    break;
                default:
                    Debug.LogWarning("unrepresented direction " + currentVerticalDirection);
                    animationName += "_front";
                    break;
            }
        }


    }


    private void RefreshHorizontalFlip(eHorizontalDirection zHorizontalDirection)
	{
		if (zHorizontalDirection != eHorizontalDirection.NONE)
		{
			// LEFT keeps the X scale positive and RIGHT makes it negative, so the art is treated
			// as facing left. NONE leaves the current scale unchanged, so the last facing is kept.
			int xAxisSignToMaintainDirection = zHorizontalDirection == eHorizontalDirection.LEFT ? 1 : -1;
			EnsureScaleXMatchesSign(xAxisSignToMaintainDirection);
		}
	}

	public override void Reset ()
	{
		base.Reset ();
		// Undoes the switch-off done in the infecting, dying and removal states, so a reset
		// controller is visible again.
		EnsureVisualsSwitchedOn ();
	}
}
