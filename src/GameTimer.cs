/*
 * Converts variable frame time into fixed logic steps and forwards the simulated time to
 * AnimationTimer. Each step fires the fixed tick and then the post-fixed tick with the fixed step
 * length. The constructor sets the engine's target frame rate, and AnimationTimer must be assigned
 * before AdvanceTime is called.
 */
using UnityEngine;

public class GameTimer
{
	private SafeEvent<float> onFixedTimeTickEvent = new SafeEvent<float>();
	private SafeEvent<float> onPostFixedTimeTick = new SafeEvent<float>();
	private SafeEvent<float> onVariableTimeTickEvent = new SafeEvent<float>();
	private float timePassedSinceLastStep;

    public AnimationTimer AnimationTimer { get; set; }

	public GameTimer()
	{
		Application.targetFrameRate = PlatformAnimations.LOGIC_TARGET_FRAME_RATE;
	}

	public IListenableEvent<float> OnFixedTimeTick
	{
		get
		{
			return onFixedTimeTickEvent;
		}
	}

	public IListenableEvent<float> OnPostFixedTimeTick
	{
		get
		{
			return onPostFixedTimeTick;
		}
	}

	public IListenableEvent<float> OnVariableTimeTick
	{
		get
		{
			return onVariableTimeTickEvent;
		}
	}

	public void Destroy()
	{
		SafeEventHelper.SuperRemoveAll(this);
	}

    public void AdvanceTime(float zDeltaTime)
    {
        timePassedSinceLastStep += zDeltaTime;
        int stepsRun = 0;

        // Steps beyond the per-advance cap are still subtracted, so the backlog is dropped rather
        // than carried; e.g. with a cap of 3 and 5 steps owed, 3 run and the time for all 5 is
        // consumed.
        while (timePassedSinceLastStep >= PlatformAnimations.LOGIC_FIXED_TIME_STEP)
        {
            timePassedSinceLastStep -= PlatformAnimations.LOGIC_FIXED_TIME_STEP;

            if (stepsRun < PlatformAnimations.LOGIC_MAX_NUM_STEPS_PER_ADVANCE)
            {
                onFixedTimeTickEvent.Trigger(PlatformAnimations.LOGIC_FIXED_TIME_STEP);
                onPostFixedTimeTick.Trigger(PlatformAnimations.LOGIC_FIXED_TIME_STEP);
                stepsRun++;
            }
        }

        // Animation advances only by the time of steps that actually ran, so dropped steps are not
        // animated.
        AnimationTimer.AdvanceTime(stepsRun * PlatformAnimations.LOGIC_FIXED_TIME_STEP);
    }
}
