/*
 * Reports pause or unpause, per the serialized flag, to the callback given by Init, then runs the
 * base click and plays the matching sound. Init must come before any click, since the callback is
 * invoked directly.
 */
using System;
using UnityEngine;

public class PauseButton : ChangeContextButton
{
	[SerializeField]
	bool pause;
	Action<eGamePauseEventType> callback;
	
	public void Init( Action<eGamePauseEventType> zCallback)
	{
		callback = zCallback;
	}

	public void PretendButtonClick()
	{
		OnButtonClick();
	}
	
	protected override void OnButtonClick()
	{
		eGamePauseEventType pauseEventType = pause ? eGamePauseEventType.PAUSE : eGamePauseEventType.UNPAUSE;
		callback(pauseEventType);
		base.OnButtonClick();

		if ( pauseEventType == eGamePauseEventType.PAUSE )
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot( "pauseButton" );
		}
		else if ( pauseEventType == eGamePauseEventType.UNPAUSE )
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot( "unPauseButton" );
		}
	}
}
