/*
 * Base type for frontend script contexts. Activate runs the one-time initialisation, shows the
 * object and enters SHOWING; Deactivate hides it and returns it to NONE. Pause saves the current
 * state and switches to PAUSED, and any other pause event type restores the saved state.
 */
using UnityEngine;

public class FrontendScriptContext : MonoBehaviour
{
	[SerializeField]
	private eFrontendScriptContextType type;
	public eFrontendScriptContextType Type { get { return type; } }
	
	public eFrontendScriptContextState State { get; protected set; }
	
	/// <summary>
	/// Only one level of pause is kept: a second PAUSE before a resume saves PAUSED itself.
	/// </summary>
	private eFrontendScriptContextState preState;
	
	protected bool initialised = false;
	protected virtual void EnsureInitialised()
	{
		initialised = true;
	}
	
	public virtual void Activate(FrontendScriptContextData zData)
	{
		EnsureInitialised();
		gameObject.SetActive(true);
		
		State = eFrontendScriptContextState.SHOWING;
	}
	
	public virtual void Deactivate()
	{
		gameObject.SetActive(false);
		State = eFrontendScriptContextState.NONE;
	}
	
	public virtual void Pause(eGamePauseEventType zPauseType)
	{
		if (zPauseType == eGamePauseEventType.PAUSE)
		{
			preState = State;
			State = eFrontendScriptContextState.PAUSED;
		}
		else
		{
			State = preState;
		}
	}
}
