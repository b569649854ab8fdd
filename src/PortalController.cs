/*
 * World entity around a Portal model. It advances the portal's time-since-last-action on each
 * update, places and mirrors its transform, and records traffic actions on the model for the
 * visual controllers to read. It never reports itself ready for removal.
 */
using UnityEngine;

public class PortalController : WorldEntity
{
	private Portal portal;
	public Portal Portal
	{
		get { return portal; }
		set { portal = value; }
	}

	public override bool IsReadyForRemoval
	{
		get { return false; }
	}

	public virtual void UpdateState( float zDeltaTime )
    {
        // The Portal must be assigned before the first update; PortalFactory.Build sets it.
        portal.timeSinceLastAction += zDeltaTime;
    }

    public void SetPosition( Vector2 zPosition )
    {
        transform.localPosition = zPosition; 
    }

	public void SetFlipX( bool zFlipX )
	{
        var scale = transform.localScale; 
        // Only the sign of the x scale changes and the magnitude is kept. For example, 1.5 flipped
        // becomes -1.5, and flipping again leaves it at -1.5.
        if( zFlipX )
        {
            scale.x = -Mathf.Abs( scale.x );
        }
        else
        {
            scale.x = Mathf.Abs( scale.x );
        }
        transform.localScale = scale;
	}

	public void RecordAction( eTrafficPortalAction zActionTaken, ePortalExitType zExitType )
	{
		portal.lastActionTaken = zActionTaken;
		portal.timeSinceLastAction = 0;

		// Only ALLOW stores an exit type and a Time.time stamp, so a BLOCK leaves the previous
		// exit details in place. PortalExitVisualController compares this stamp to detect a new
		// exit.
		if( zActionTaken == eTrafficPortalAction.ALLOW )
		{			
			portal.typeOfLastPortalExit = zExitType;
			portal.timeOfLastPortalExit = Time.time;
		}
	}
}
