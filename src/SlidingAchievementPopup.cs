/*
 * Moves the achievement popup between outPos and inPos as its transition progresses, reshaping
 * progress through movementCurve. Appearing lerps out to in, disappearing lerps in to out,
 * INACTIVE sits at outPos and other states at inPos.
 */
using UnityEngine;

public class SlidingAchievementPopup : AchievementPopup
{
	[SerializeField]
	private Vector2 inPos;

	[SerializeField]
	private Vector2 outPos;

	[SerializeField]
	private AnimationCurve movementCurve;

	protected override void SetTransition(float prop)
	{
		// Clamping keeps the curve's input in 0–1 even if progress overshoots.
		prop = Mathf.Clamp(prop, 0f, 1f);
		float t = movementCurve.Evaluate(prop);
		Vector2 pos = Vector2.zero;
		switch (state)
		{
		default:
			pos = inPos;
			break;
		case eState.APPEARING:
			pos = Vector2.Lerp(outPos, inPos, t);
			break;
		case eState.DISAPPEARING:
			pos = Vector2.Lerp(inPos, outPos, t);
			break;
		case eState.INACTIVE:
			pos = outPos;
			break;
		}
		base.transform.localPosition = new Vector3(pos.x, pos.y, 0f);
	}
}
