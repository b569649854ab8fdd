/*
 * Drives the skip-wave button. It is shown with or without a countdown fill and raises a WAVE skip
 * event when clicked. Activation stores the countdown length, and AdvanceTime shrinks the fill in
 * proportion to the time left. A first-time hint is shown until the button is pressed once, and
 * Clear resets that state for a new game.
 */
using UnityEngine;

public class SkipWaveButton : MenuButton
{
	[SerializeField]
	private UISprite fillSprite;

	[SerializeField]
	private GameObject firstTimeHint;
	[SerializeField]
	private GameObject containerToSwitchOff;

	/// <summary>
	/// Countdown length given at activation, used as the denominator of the fill proportion.
	/// </summary>
	private float initialTime;
	private float timeToWaveStart;

	/// <summary>
	/// While false, Show also reveals the first-time hint.
	/// </summary>
	private bool hasBeenPressedThisGame;

	private SafeEvent<WaveSkipEvent> onWaveSkip = new SafeEvent<WaveSkipEvent>();

	public IListenableEvent<WaveSkipEvent> OnWaveSkip
	{
		get
		{
			return this.onWaveSkip;
		}
	}


	public void Initialise()
	{
		Clear ();
		Deactivate ();
	}


	public void Clear()
	{
		this.hasBeenPressedThisGame = false;
	}
	
	protected override void OnButtonClick ()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot ("skipWaveButton", string.Empty);
		// The button always raises a WAVE-type skip. The receiving side applies permission checks
		// to any type other than FORCE.
		onWaveSkip.Trigger(new WaveSkipEvent(WaveSkipEvent.eType.WAVE));
		
		hasBeenPressedThisGame = true;
		Deactivate ();
	}

	public void HandleScriptedDialogEvent(ScriptedDialogueEvent zEvent)
	{
		Hide ();
	}

	public void ShowFullHud(float zWaveTime)
	{
		// Shows the button only for a negative wave time.
		if(zWaveTime < 0)
		{
			Show();
		}
	}

	public void ActivateWithTime(float zTime)
	{
		Activate (zTime);
		this.fillSprite.gameObject.SetActive (true);
	}

	public void ActivateWithoutTime()
	{
		Activate (0f);
		this.fillSprite.gameObject.SetActive (false);
	}

	private void Activate(float zTime = 0f)
	{
		this.timeToWaveStart = zTime;
		this.initialTime = zTime;
		Show ();
	}

	private void Show()
	{
		this.containerToSwitchOff.SetActive (true);
		// The hint appears until the first press of the game and stays hidden afterwards, until
		// Clear runs.
		this.firstTimeHint.SetActive (!this.hasBeenPressedThisGame);
	}

	private void Hide()
	{
		this.containerToSwitchOff.SetActive (false);
	}

	public void Deactivate()
	{
		Hide ();
	}

	public void AdvanceTime(float dt)
	{
		// Once the remaining time goes below zero the fill is left at its last value.
		this.timeToWaveStart -= dt;
		if(this.timeToWaveStart < 0)
		{
			return;
		}
		
		// ActivateWithoutTime sets the initial time to 0, and this return avoids dividing by zero.
		if (initialTime <= 0) 
		{
			return;
		}
		
		
		// For example, with 10 seconds initially and 4 seconds elapsed, 6 / 10 gives a fill of
		// 0.6.
		float fillProportion = this.timeToWaveStart / initialTime;
		fillSprite.fillAmount = fillProportion;
	}
}
