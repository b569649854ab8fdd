/*
 * Tints the hub sprite from white toward infectedColor, throbbing around the hub's infection
 * fraction. UpdateLogic eases the displayed infection toward the real value at no more than
 * changeSpeed per second. UpdateVisuals turns it into a fraction of THREAT_INFECTION_MAX, throbs
 * faster as infection rises, and feeds the fraction to the hub sound loop.
 */
using UnityEngine;

public class HubVisualController : OwnedWorldEntityVisualController<HubController>
{
	[SerializeField]
	UISprite hubSprite;

	[SerializeField]
	float changeSpeed = 20.0f;

	[SerializeField]
	Color infectedColor = Color.red;

	private float displayedInfection;
	private float throbTime;

	public override void UpdateLogic( float zDeltaTime ) 
	{
		if ( displayedInfection != Owner.Hub.HubInfectionAmount ) 
		{
			float change = Owner.Hub.HubInfectionAmount - displayedInfection;
			// Don't allow the display to change too quickly
			float speedDelta = changeSpeed * zDeltaTime;
			// At a changeSpeed of 20 and a delta of 0.1 s, the display moves at most 2 per frame.
			change = Mathf.Clamp( change, -speedDelta, speedDelta ); 
			displayedInfection += change;
		}
	}
	
	public override void UpdateVisuals( float zDeltaTime ) 
	{
		float infectionFraction = Mathf.Clamp01( displayedInfection / GameConstants.THREAT_INFECTION_MAX );

		float throbSize = 0.3f;
		// The throb width is capped by the distance to 0 or 1 and by 0.3: a fraction of 0.1 gives
		// a range of 0.05 to 0.15, and 0.5 gives 0.35 to 0.65.
		float remainder = Mathf.Min( infectionFraction, 1 - infectionFraction );
		remainder = Mathf.Clamp( remainder, 0, throbSize );

		float minThrob = infectionFraction - remainder / 2.0f;
		float maxThrob = infectionFraction + remainder / 2.0f;

		const float BASE_THROB_SPEED = 3;
		const float THROB_SPEED = 10;

		// Throb speed runs from 3 at no infection to 13 at full infection.
		float throbSpeed = BASE_THROB_SPEED + infectionFraction * THROB_SPEED;
		throbTime += zDeltaTime * throbSpeed;

		// Because sine spans -1 to 1, throbProp swings from minThrob minus the width up to
		// maxThrob, for example 0.05 to 0.65 at a fraction of 0.5; Color.Lerp clamps it to 0 to 1.
		float throbProp = ( maxThrob - minThrob ) * Mathf.Sin( throbTime ) + minThrob;

		hubSprite.color = Color.Lerp( Color.white, infectedColor, throbProp );

		//! Update the hub infection loop based on world infection level
		SingletonMonoBehaviour<SoundManager>.Instance.UpdateHubLoop ( infectionFraction );
	}

	public override void Reset() 
	{
		hubSprite.color = Color.white;
		// throbTime is kept across resets.
		displayedInfection = 0.0f;
	}
}
