/*
 * Flips the effect horizontally to match which side of the hub the threat is on, then starts the
 * timer.
 */
using UnityEngine;

public class GameWorldThreatInfectingHubEffectController : GameWorldEffectsController
{
	public override void Activate(GameWorldEffectData zData)
	{
		GameWorldThreatInfectingHubEffectData threatData = zData as GameWorldThreatInfectingHubEffectData;
		Vector2 dir=  (threatData.pos - threatData.hubPos);
		Vector3 scale = transform.localScale;
		// The scale's magnitude is kept; a threat left of the hub (negative dir.x) gets a negative
		// x scale.
		scale.x = Mathf.Abs(scale.x) * Mathf.Sign(dir.x);
		transform.localScale = scale;

		base.Activate(zData);
	}
}
