/*
 * Named HUD context that slides two bars vertically between an on-screen and an off-screen Y as it
 * is shown or hidden.
 */
using UnityEngine;

public class GameHudBlackBarsContext : GameHudNamedContext {
	[SerializeField]
	private Slide topBarSlide;

	[SerializeField]
	private Slide bottomBarSlide;

	[SerializeField]
	private float offScreenY;

	[SerializeField]
	private float onScreenY;

	public override void Activate() {
		topBarSlide.ActivateVerticalSlide(onScreenY);
		bottomBarSlide.ActivateVerticalSlide(onScreenY);
		base.Activate();
	}

	/// <summary>
	/// Unlike the base, the game object stays active and Active is left unchanged, so the bars can
	/// slide out.
	/// </summary>
	public override void Deactivate() {
		topBarSlide.ActivateVerticalSlide(offScreenY);
		bottomBarSlide.ActivateVerticalSlide(offScreenY);
	}

	public void ForceOffScreenState() {
		// Snaps each bar to the off-screen Y with no slide, reusing the bar's current local scale
		// X as the first component.
		topBarSlide.ForceState(new Vector2(topBarSlide.transform.localScale.x, offScreenY));
		bottomBarSlide.ForceState(new Vector2(bottomBarSlide.transform.localScale.x, offScreenY));
	}
}
