/*
 * Plays the confirm sound before the base button's click handling runs.
 */
using UnityEngine;

public class RestartButton : GenericEventChangeContextButton {
	protected override void OnButtonClick() {
		SoundManager.Instance.PlayOneShot("buttonPressConfirm", string.Empty, 1.0f);
		base.OnButtonClick();
	}
}
