/*
 * Base overlay that other HUD code looks up by its serialized name; Activate and Deactivate set
 * Active and show or hide the game object.
 */
using UnityEngine;

public class GameHudNamedContext : MonoBehaviour {
	[SerializeField]
	protected string overlayName;

	public string Name { get { return overlayName; } }
	public bool Active { get; private set; }

	protected SafeEvent onFinish = new SafeEvent();
	public IListenableEvent OnFinish { get { return onFinish; } }

	public virtual void Activate() {
		Active = true;
		gameObject.SetActive(true);
	}

	public virtual void Deactivate() {
		Active = false;
		gameObject.SetActive(false);
	}

	public virtual void UpdateTime(float dt) {
		//overlays need to override this. calling base will finish the overlay
		
		Active = false;
		// OnFinish listeners are told the overlay is done; the game object is left active.
		onFinish.Trigger();
	}
}
