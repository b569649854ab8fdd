/*
 * Moves an effect from its spawn position by the serialized endPos offset, eased by the curve, and
 * marks it finished once timer passes duration.
 */
using UnityEngine;

public class GameHudPosLerpEffect : GameHudEffect
{
	[SerializeField]
	AnimationCurve curve;
	[SerializeField]
	protected Vector2 endPos;

	Vector2 startPos;

	public override void Activate(GameHudEffectData zData)
	{
		base.Activate(zData);
		startPos = zData.pos;
		endPos = startPos + endPos;
		transform.localPosition = startPos;
	}

	public override void AdvanceTime(float dt)
	{
		base.AdvanceTime(dt);

		var t = timer / duration;

		t = Mathf.Clamp(t, 0f, 1f);

		t = curve.Evaluate(t);

		var lerped = Vector2.Lerp(startPos, endPos, t);

		transform.localPosition = lerped;

		if (timer > duration)
			Finished = true;
	}
}
