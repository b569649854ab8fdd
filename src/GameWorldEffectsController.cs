/*
 * Base world effect entity: it counts time from Activate and marks its effect finished once the
 * timer passes duration, which makes it ready for removal.
 */
using UnityEngine;

public class GameWorldEffectsController : WorldEntity
{
	
	private GameWorldEffect effect;
	public GameWorldEffect Effect {get {return effect;} set {effect = value;} } 
	[SerializeField]
	protected float duration;
	protected  float timer;
		
	public override bool IsReadyForRemoval
	{
		get{ return Effect.Finished == true ; }
	}
	
	public void SetPosition( Vector2 zPosition )
	{
		transform.localPosition = zPosition;
	}
		
	public virtual void Activate(GameWorldEffectData zData)
	{
		timer = 0;
	}

    public virtual void UpdateState(float dt)
    {
		timer += dt;
        // The comparison is strictly greater: with duration 1 and steps of 0.5, the effect
        // finishes on the third update, not the second.
        if(timer > duration)
        {
            Effect.Finished = true;
        }
    }
}
