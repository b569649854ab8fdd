/*
 * Fades the owner's skeleton by sampling alphaCurve with the fraction of showtime that has
 * elapsed, and skips visual and depth updates while the owner is hidden.
 */
using UnityEngine;

public class GameWorldHubVirtualisationVisualController : OwnedAnimatedEntityVisualController<GameWorldHubVirtualisationController>
{
	[SerializeField]
	AnimationCurve alphaCurve;

	public override void UpdateVisuals( float zDeltaTime )
	{
		if ( Owner.Virtualisation.state == GameWorldHubVirtualisationController.GameWorldHubVirtualisation.eState.HIDDEN )
		{
			return;
		}

		// With showtime 2 and 1.5 left, prop is 0.25; a freshly activated effect starts at the
		// curve's value for 0.
		float prop = 1.0f - Owner.Virtualisation.timer / Owner.Showtime;
		prop = Mathf.Clamp01( prop );
		SetAlpha( prop );

		base.UpdateVisuals( zDeltaTime );
	}

	public override void UpdateDepth()
	{
		if ( Owner.Virtualisation.state == GameWorldHubVirtualisationController.GameWorldHubVirtualisation.eState.HIDDEN )
		{
			return;
		}

		base.UpdateDepth();
	}

	public override void Reset()
	{
		base.Reset();
		// After a reset the effect sits at the curve's starting alpha.
		SetAlpha( 0.0f );
	}

	private void SetAlpha( float prop )
	{
		// Only alpha varies; the colour stays white.
		Color c = Color.white;
		c.a = alphaCurve.Evaluate( prop );
		SetSkeletonColour( c );
	}
}
