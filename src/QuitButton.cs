/*
 * Plays the confirm sound before the base button's click handling.
 */
using UnityEngine;

public class QuitButton : GenericEventChangeContextButton {
	protected override void OnButtonClick() {
		SoundManager.Instance.PlayOneShot("buttonPressConfirm", string.Empty, 1.0f);
		base.OnButtonClick();
	}
}
