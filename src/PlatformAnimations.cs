/// <summary>
/// Animation and logic timing budgets for the platform. This build updates every animated entity
/// on every frame (a cycle of one frame) and lets every animation play; the logic runs at fixed
/// steps of 1/30 s.
/// </summary>
public static class PlatformAnimations
{
	public enum eAnimationSource
	{
		THREAT,
		TOWER,
		TRAFFIC
	}

	public enum eAnimationPriority
	{
		IDLE,
		ACTIVE_MINOR,
		ACTIVE_MAJOR
	}

	// Animation: frames per update cycle, and how many of them each bin updates on.
	public const int ANIM_NUM_FRAMES_PER_CYCLE = 1;
	public const int ANIM_NUM_SYSTEMS_TO_UPDATE_PER_FRAME = 1;
	// Animation time must build up past this before a frame update runs (60 updates a second at most).
	public const float ANIM_MIN_TIME_STEP = 1f / 60f;
	// Panel draw calls are rebuilt on every cycle whose number is a multiple of this.
	public const int ANIM_FRAMES_PER_PANEL_UPDATE = 1;

	// Logic: fixed step, and at most this many steps per advance (the rest is dropped).
	public const int LOGIC_TARGET_FRAME_RATE = 30;
	public const float LOGIC_FIXED_TIME_STEP = 1f / LOGIC_TARGET_FRAME_RATE;
	public const int LOGIC_MAX_NUM_STEPS_PER_ADVANCE = 4;

	// Every animation of every source plays here.
	public static bool CanPlayAnim(eAnimationSource zSource, eAnimationPriority zPriority)
	{
		return true;
	}
}
