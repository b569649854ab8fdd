/*
 * Forces a wave skip a while after each wave resolves. HandleWaveResolve or AllowInstaSkip arms
 * it. The next AdvanceTime in which the HUD state is FULL_HUD or PAUSE_ONLY_HUD activates it,
 * which also disarms it. While the HUD is in any other state, the arming is kept until the HUD
 * shows again. Once active, it fires OnSkip with a FORCE event and deactivates.
 */
using UnityEngine;

public class GameHudAutoSkip
{
	public IListenableEvent<WaveSkipEvent> OnSkip
	{
		get { return onSkip; }
	}

	private bool ShouldSwitchSelfOn
	{
		get
		{
			return ((hudState == eScriptedHudVisiblityState.FULL_HUD || hudState == eScriptedHudVisiblityState.PAUSE_ONLY_HUD ) && couldSwitchSelfOn ) ;
		}
	}
		
	public void HandleHudVisibility( ScriptedToggleHudVisibilityEvent zEvent )
	{
		hudState = zEvent.newState;
	}

	public void HandleWaveResolve( WaveResolvedEvent zEvent )
	{
		couldSwitchSelfOn = true;
		delayBeforeSkip = true;
	}

	public void AllowInstaSkip()
	{
		couldSwitchSelfOn = true;
		delayBeforeSkip = false;
	}

	public void Activate()
	{
		active = true;
		timer = 0;
		couldSwitchSelfOn = false;
	}

	public void Deactivate()
	{
		active = false;
		couldSwitchSelfOn = false;
		timer = 0;
	}

	public void AdvanceTime( float dt )
	{
		if( ShouldSwitchSelfOn )
		{
			Activate();
		}

		if( active )
		{
			timer += dt;
			// With the delay, a dt of 0.5 reaches 4.5 > 4.3 on the ninth tick. AllowInstaSkip
			// clears the delay, so the skip fires on the tick that activates it.
			if( timer > wait || delayBeforeSkip == false )
			{
				UnityDebugLog.Log( "Autoskip skip!", null );

				onSkip.Trigger( new WaveSkipEvent( WaveSkipEvent.eType.FORCE ) );
				Deactivate();
			}
		}
	}

	private SafeEvent<WaveSkipEvent> onSkip = new SafeEvent<WaveSkipEvent>();

	private float timer;
	private bool couldSwitchSelfOn;
	private bool active;

	private float wait = 4.3f;
	private eScriptedHudVisiblityState hudState = eScriptedHudVisiblityState.FULL_HUD;
	private bool delayBeforeSkip = true;
}
