/*
 * Moves an effect from its spawn point to that point plus the serialized endPos offset, shaped by
 * an animation curve over the duration.
 */
using UnityEngine;

public class GameWorldPosLerpEffectController : GameWorldEffectsController
{
	[SerializeField]
	protected AnimationCurve curve;
	[SerializeField]
	protected Vector2 endPos;
	
	protected Vector2 startPos;
	
	public override void Activate(GameWorldEffectData zData)
	{
		base.Activate(zData);
		startPos = zData.pos;
		// endPos is an offset until this line; e.g. start (100,50) and offset (0,30) give a target
		// of (100,80).
		endPos = startPos + endPos;
		transform.localPosition = startPos;
	}

    public override void UpdateState(float dt)
    {
        base.UpdateState(dt);
        float percentage = timer/duration;
        // Clamping holds the final position once the timer passes duration.
        percentage = Mathf.Clamp(percentage, 0f, 1f);
        percentage = curve.Evaluate(percentage);
        Vector2 curPos = Vector2.Lerp(startPos, endPos, percentage);
        transform.localPosition = curPos;
        
        if(timer > duration)
        {
            Effect.Finished = true;
        }
    }

}
