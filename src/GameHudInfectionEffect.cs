/*
 * Fades an infection overlay toward a target alpha. ChangeInfection sets the target to twice the
 * percentage over 100, so 50 gives alpha 1. AdvanceTime lerps from the last alpha over about 1.1
 * seconds of frame time, then takes up the newest target for the next fade.
 */
using UnityEngine;

public class GameHudInfectionEffect : GameHudEffect
{
	[SerializeField]
	float infectionAmount;
	[SerializeField]
	UISprite infectionSprite;
	[SerializeField]
	float changeTimer = 0f;
	[SerializeField]
	float infection;
	[SerializeField]
	float alphaInfection;

	public void Reset()
	{
		duration = 0f;
		infectionSprite.alpha = 0f;

		if ( infectionSprite.panel != null )
		{
			infectionSprite.panel.Refresh();
		}
	}

	public void ChangeInfection( float zInfection )
	{
		infection = ( zInfection / 100 ) * 2;
		duration += 50;
	}

	public override void AdvanceTime( float dt )
	{
		base.AdvanceTime( dt );

		if ( changeTimer < 1f )
		{
			RefreshInfection( infectionAmount );
		}
		else
		{
			changeTimer = 0;
			infectionAmount = infection;
			alphaInfection = infectionSprite.alpha;
		}
	}

	void RefreshInfection( float zInfectionChange )
	{
		changeTimer += Time.deltaTime * 0.9f;
		infectionSprite.alpha = Mathf.Lerp( alphaInfection, zInfectionChange, changeTimer );
	}
}
