/*
 * Replays a fixed cycle of six touches through AutomatedInput.PerformTouch, with each private
 * Touch method sending its own fixed coordinates. PerformNextHit uses nextHitId as the step
 * cursor: it fires the touch for the current step and then advances. After step 5 it resets the
 * cursor to 0, so the cycle repeats.
 */
using UnityEngine;

public class AutomatedTutorial1080p : AutomatedTutorial
{
	const float TIME_BETWEEN_HITS = 0.1f;
	
	float timeSinceLastHit = 0f;
	float TimeSinceLastHit
	{
		get{ return timeSinceLastHit; }
	}
	
	int nextHitId = 0;

	private void PerformNextHit()
	{
		// Steps 0 and 3 call the same method, so each cycle touches the continue button twice.
		switch( nextHitId )
		{
			case 0:
				TouchConversationContinueButton();
				++nextHitId;
				break;
			case 1:
				TouchTutorialFirstSocket();
				++nextHitId;
				break;
			case 2:
				TouchTutorialFirstSocketFirewallButton();
				++nextHitId;
				break;
			case 3:
				TouchConversationContinueButton();
				++nextHitId;
				break;
			case 4:
				TouchTutorialSecondSocket();
				++nextHitId;
				break;
			case 5:
				TouchTutorialSecondSocketFirewallButton();
				nextHitId = 0;
				break;
			default:
				break;
		}
	}
	
	private void TouchConversationContinueButton()
	{
		AutomatedInput.PerformTouch( 0.78f, 0.152f, 0.001f );
	}

	private void TouchTutorialFirstSocket()
	{
		AutomatedInput.PerformTouch( 0.8f, 0.46f, 0.001f );
	}

	private void TouchTutorialFirstSocketFirewallButton()
	{
		AutomatedInput.PerformTouch( 0.8f, 0.597f, 0.001f );
	}
	
	private void TouchTutorialSecondSocket()
	{
		AutomatedInput.PerformTouch( 0.391f, 0.223f, 0.001f );
	}
	
	private void TouchTutorialSecondSocketFirewallButton()
	{
		AutomatedInput.PerformTouch( 0.391f, 0.386f, 0.001f );
	}
}
