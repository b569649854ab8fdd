/*
 * Turns press and click messages on the background into two listenable events. A press-down also
 * plays a random-pitch sound before its event fires, and the release is ignored.
 */
using UnityEngine;

public class GameBackgroundCollider : MonoBehaviour {
	
	
	private SafeEvent onBackgroundTappedEvent = new SafeEvent();
	public IListenableEvent OnBackgroundTapped {
		get { return onBackgroundTappedEvent; }
	}
	
	private SafeEvent onBackgroundPressedEvent = new SafeEvent();
	public IListenableEvent OnBackgroundPressed {
		get { return onBackgroundPressedEvent; }
	}

	void OnPress(bool zPress) {
		if (zPress) {
			SingletonMonoBehaviour<SoundManager>.Instance.PlayRandomPitchOneShot("backgroundTouch", string.Empty);
			onBackgroundPressedEvent.Trigger();
		}
	}

	void OnClick() {
		onBackgroundTappedEvent.Trigger();
	}
}
