/*
 * Shows an allow or a block marker for the owner portal's most recent traffic action for two
 * seconds after it happened, and hides both markers otherwise. The choice is recomputed on every
 * logic tick from the portal's timer and its last action.
 */
using UnityEngine;

public class PortalBlockageVisualController : OwnedWorldEntityVisualController<PortalController>
{
	[SerializeField] GameObject allowVisual;
	[SerializeField] GameObject blockVisual;

	void Awake()
	{ 
		allowVisual.SetActive( false );
        blockVisual.SetActive( false );
	}

	public override void UpdateLogic( float zDeltaTime )
	{
		float timeBeforePortalStopsDisplayingLastTrafficAction = 2f;
		// The comparison is strict, so at exactly 2.0 seconds both markers turn off.
		// PortalController.RecordAction resets this timer to zero on each new action.
		bool justReceivedTraffic = Owner.Portal.timeSinceLastAction < timeBeforePortalStopsDisplayingLastTrafficAction;

		eTrafficPortalAction lastActionTaken = Owner.Portal.lastActionTaken;

		allowVisual.SetActive( justReceivedTraffic && lastActionTaken == eTrafficPortalAction.ALLOW );
		blockVisual.SetActive(  justReceivedTraffic && lastActionTaken == eTrafficPortalAction.BLOCK );
	}

	public override void UpdateVisuals( float zDeltaTime ){}

    public override void Reset()
	{ 
		allowVisual.SetActive( false );
		blockVisual.SetActive( false );
    }
}
