/*
 * Base for scripted HUD contexts, tracking a display state and raising a finished event. Activate
 * initialises once, shows the object and enters SHOWING, while Deactivate hides it and returns to
 * NONE. Pause saves the current state and switches to PAUSED, and unpausing restores it; both also
 * pause or resume the dialogue announcement sound. The base UpdateTime finishes at once, so
 * subclasses with ongoing work override it.
 */
using UnityEngine;

public class GameHudScriptContext : MonoBehaviour {
	[SerializeField]
	private eGameHudScriptContextType type;
	public eGameHudScriptContextType Type { get { return type; } }
	
	public eGameHudScriptContextState State { get; protected set; }
	/// <summary>
	/// State restored on unpause.
	/// </summary>
	private eGameHudScriptContextState preState;
	
	protected bool initialised = false;

	//we're active
	private bool iamactive = false;
	public bool Active { get { return iamactive; } protected set { iamactive = value; } }

	//raised when the context is done
	private SafeEvent<ScriptedHudOverlayFinishedEvent> onScriptedHudOverlayFinishedEvent = new SafeEvent<ScriptedHudOverlayFinishedEvent>();
	public IListenableEvent<ScriptedHudOverlayFinishedEvent> OnScriptedHudOverlayFinishedEvent { get { return onScriptedHudOverlayFinishedEvent;} }

	protected virtual void EnsureInitialised() {
		initialised = true;
	}

	public virtual void UpdateTime(float dt) {
		Finish();
	}

	public virtual void Activate(GameHudScriptContextData zData) {
		EnsureInitialised();
		
		gameObject.SetActive(true);
		
		State = eGameHudScriptContextState.SHOWING;
		Active = true;
	}

	public virtual void Deactivate() {
		gameObject.SetActive(false);
		State = eGameHudScriptContextState.NONE;
		Active = false;
	}
	
	public virtual void Pause(eGamePauseEventType zPauseType) {
		
		if(zPauseType == eGamePauseEventType.PAUSE) {
			// A repeated pause keeps the first saved state, so unpausing never restores PAUSED.
			if(State != eGameHudScriptContextState.PAUSED)
				preState = State;
			State = eGameHudScriptContextState.PAUSED;
			SoundManager.Instance.Pause("characterDialogueAnnouncement");
		}
		else {
			// Any type other than PAUSE counts as unpause.
			State = preState;
			SoundManager.Instance.UnPause("characterDialogueAnnouncement");
		}		
	}

	protected void Finish() {
		onScriptedHudOverlayFinishedEvent.Trigger(new ScriptedHudOverlayFinishedEvent());
	}

	public virtual void RefreshPosition(Vector2 zPos) {
	}
}
