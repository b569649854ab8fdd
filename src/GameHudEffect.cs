/*
 * Base for timed HUD effects: Activate restarts the timer, and AdvanceTime adds caller-supplied
 * time, setting Finished once the timer exceeds duration.
 */
using UnityEngine;

public abstract class GameHudEffect : MonoBehaviour
{
	[SerializeField]
	protected float duration;

	protected float timer;

	public virtual bool Finished { get; protected set; }

	public virtual void Activate(GameHudEffectData zData)
	{
		timer = 0f;
	}

	public virtual void AdvanceTime(float dt)
	{
		timer += dt;
		if (timer > duration)
		{
			Finished = true;
		}
	}
}
