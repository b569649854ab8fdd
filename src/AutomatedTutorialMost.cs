/*
 * Replays a nine-step cycle of touches through AutomatedInput.PerformTouch, with PerformNextHit
 * using nextHitId as the step cursor and resetting it to 0 after step 8. Steps 0 to 5 send the
 * same coordinates as AutomatedTutorial1080p. Steps 6 to 8 call FourThree variants, which keep the
 * x value of their counterpart but use a different y, so one cycle covers both sets of positions.
 */
using UnityEngine;

public class AutomatedTutorialMost : AutomatedTutorial
{
	const float TIME_BETWEEN_HITS = 0.08f;
	
	float timeSinceLastHit = 0f;
	float TimeSinceLastHit
	{
		get{ return timeSinceLastHit; }
	}
	
	int nextHitId = 0;

	private void PerformNextHit()
	{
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
				++nextHitId;
				break;
			// If the cycle is lengthened, the reset must stay in the last case; otherwise
			// nextHitId reaches the default branch, which never advances it, and no further
			// touches fire.
			case 6:
				TouchConversationContinueButtonFourThree();
				++nextHitId;
				break;
			case 7:
				TouchTutorialFirstSocketFourThree();
				++nextHitId;
				break;
			case 8:
				TouchTutorialSecondSocketFirewallButtonFourThree();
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

	private void TouchConversationContinueButtonFourThree()
	{
		AutomatedInput.PerformTouch( 0.78f, 0.12f, 0.001f );
	}

	private void TouchTutorialFirstSocket()
	{
		AutomatedInput.PerformTouch( 0.8f, 0.46f, 0.001f );
	}
	
	private void TouchTutorialFirstSocketFourThree()
	{
		AutomatedInput.PerformTouch( 0.8f, 0.346f, 0.001f );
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
	
	private void TouchTutorialSecondSocketFirewallButtonFourThree()
	{
		AutomatedInput.PerformTouch( 0.391f, 0.466f, 0.001f );
	}
}
