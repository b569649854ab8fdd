/*
 * Drives the wave and currency displays. Initialise gives the wave display its total and zeroes it
 * and resets the currency. UpdateDisplay copies the currency from ScoreInfo, which must be set
 * first. A wave start shows the new wave index and plays a sound only while the HUD is visible.
 */
using UnityEngine;

public class GameInfoHud : MonoBehaviour {
	[SerializeField]
	private DynamicInfoHudElement currencyDisplay;

	[SerializeField]
	private DynamicInfoHudElement waveDisplay;

	public void Initialise(int numWaves) {
		waveDisplay.Initialise(numWaves);
		waveDisplay.SetValue(0);

		currencyDisplay.ResetValues();
	}
	
	public IScoreInformationProvider ScoreInfo { get; set; }

	public void UpdateDisplay() {
		currencyDisplay.SetValue(ScoreInfo.Currency);
	}

	public void HandleWaveStartEvent(WaveStartedEvent zEvent) {
		waveDisplay.SetValue(zEvent.WaveIndex);
		if(gameObject.activeInHierarchy) SoundManager.Instance.PlayOneShot("waveStart", string.Empty, 1.0f);
	}
}
