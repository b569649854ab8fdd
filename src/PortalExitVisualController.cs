/*
 * Plays a one-shot exit animation on the owner portal whenever a new allowed exit is recorded, and
 * switches the visuals off again once the animation finishes. It spots a new exit by comparing the
 * portal's exit timestamp with the last one it handled, so each exit triggers at most one
 * animation. Reset forgets the handled timestamp, so the next recorded exit counts as new.
 */
using UnityEngine;

public class PortalExitVisualController : OwnedAnimatedEntityVisualController<PortalController>
{
	private bool currentlyAnimating;
	/// <summary>
	/// Null until the first exit is handled.
	/// </summary>
	private float? timeOfLastDisplayedPortalExit; 

	void Awake()
	{
		EnsureVisualsSwitchedOff();
	}

	public override void UpdateLogic( float zDeltaTime )
	{
		// The finished animation is switched off before the new-exit check runs, so an exit
		// noticed in the same tick can start a fresh animation straight away.
		if( currentlyAnimating && CurrentAnimationHasFinished )
		{
			EnsureVisualsSwitchedOff();
			currentlyAnimating = false;
		}

		float? portalExitTime = Owner.Portal.timeOfLastPortalExit;
		if( portalExitTime != null )
		{
			// Only a strictly later stamp counts as new; an equal stamp means this exit has
			// already been handled.
			bool doesntYetMatchCurrentExit = !timeOfLastDisplayedPortalExit.HasValue ||
					                          timeOfLastDisplayedPortalExit.Value < portalExitTime.Value;
			if( doesntYetMatchCurrentExit )
			{
				DisplayPortalExit( portalExitTime.Value, Owner.Portal.typeOfLastPortalExit );
			}
		}
	}

	public override void UpdateVisuals( float zDeltaTime )
	{
		base.UpdateVisuals( zDeltaTime );
	}

	private void DisplayPortalExit( float zTime, ePortalExitType zType )
	{
		// The stamp is stored before the NONE check, so a NONE exit is marked as handled and is
		// not checked again on later ticks.
		timeOfLastDisplayedPortalExit = zTime;

		if( zType == ePortalExitType.NONE )
		{
			return;
		}

		string animationName = DetermineAnimationName( zType, Owner.Portal.ExitUpwards );
		EnsureVisualsSwitchedOn();
		SkeletonAnimation.ForcePlayAnimation( animationName, false );
		currentlyAnimating = true;
	}

	private string DetermineAnimationName( ePortalExitType zType, bool zExitUpwards )
	{
		string animationName = string.Empty;

        switch( zType )
        {
			case ePortalExitType.GOOD_USER: animationName = "good"; break;
			case ePortalExitType.THREAT: animationName = "bad"; break;
		
			default:
				UnityDebugLog.Log( "unsupported portal exit type " + zType );
				animationName = "good";
				break;
		}
    
		// The suffix comes from the owner portal's ExitUpwards. For example, a THREAT exit with
		// ExitUpwards true gives "bad_back", and GOOD_USER with false gives "good_front".
		animationName += Owner.Portal.ExitUpwards ? "_back" : "_front";
   
		return animationName;
    }

    public override void Reset()
	{
		base.Reset();

		EnsureVisualsSwitchedOff();
		currentlyAnimating = false;
		timeOfLastDisplayedPortalExit = null;
	}
}
