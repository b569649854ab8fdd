/*
 * Runs a script's commands in order. BeginExecution runs the first command and then checks at once
 * whether it is already satisfied. Each ContinueExecution call keeps moving on while the current
 * command is satisfied, running the next command each time. It stops at an unsatisfied command, or
 * marks the script COMPLETE after the last one. Commands call back through handshakes into the
 * typed ExecuteCommand and IsCommandSatisfied overloads. Dialog-finished events are cached until
 * the end of the next ContinueExecution call.
 */
using UnityEngine;

public class FrontendScriptExecutor
{
	private enum eState
	{
		NONE,
		EXECUTING_SCRIPT,
		COMPLETE
	}
	
	private eState currentState = eState.NONE;
	private int currentCommandIndex = 0;
	private FrontendScriptCommand[] scriptCommands;
	private bool debugSkippedThisFrame = false;

	private SafeEvent<ScriptedDialogueEvent> onScriptedDialogueEvent = new SafeEvent<ScriptedDialogueEvent>();

	private EventCache eventCache = new EventCache();
	
	public FrontendScriptExecutor(FrontendScript zFrontendScript)
	{
		this.scriptCommands = zFrontendScript.Commands;
	}
	public IListenableEvent<ScriptedDialogueEvent> OnScriptedDialogue{ get { return onScriptedDialogueEvent; } }
	
	public bool IsComplete{ get { return currentState == eState.COMPLETE; } }
	private FrontendScriptCommand CurrentScriptCommand{ get { return scriptCommands[currentCommandIndex]; } }
	/// <summary>
	/// True while at least one more command follows the current one.
	/// </summary>
	private bool MoreCommandsAwait{ get { return currentCommandIndex + 1 < scriptCommands.Length; } }					
	
	
	public void BeginExecution()
	{
		if (scriptCommands == null || scriptCommands.Length == 0)
		{
			currentState = eState.COMPLETE;
		}
		else
		{
			currentState = eState.EXECUTING_SCRIPT;
			ExecuteCommand(CurrentScriptCommand);
			ContinueExecution();
		}
	}
	
	public void ContinueExecution()
	{
		// Does nothing before BeginExecution and after completion.
		if (currentState != eState.EXECUTING_SCRIPT) return;

		debugSkippedThisFrame = false;
		
		// The debug skip can count only once per call because of the flag, so Enter skips a single
		// command.
		while(DebugScriptSkip() || IsCurrentCommandSatisfied())
		{
			if (MoreCommandsAwait)
			{
				ExecuteNextCommand();
			}
			else
			{
				currentState = eState.COMPLETE;
				break;
			}
		}

		// Events that no command used are thrown away here, so a finished event only counts during
		// the call that follows its arrival.
		ClearEventCache();
	}
	
	public void HandleScriptedDialogFinishedEvent(ScriptedDialogFinishedEvent zEvent)
	{
		eventCache.HandleDialogFinishedEvent(zEvent);
	}
	
	/// <summary>
	/// Raises the dialogue event for listeners to show the line; the command then waits until a
	/// dialog-finished event is cached.
	/// </summary>
	public void ExecuteCommand(FrontendDialogueScriptCommand zDialogueScriptCommand)
	{
		ScriptedDialogueEvent sde = new ScriptedDialogueEvent(zDialogueScriptCommand.Character, zDialogueScriptCommand.Side, zDialogueScriptCommand.Text);
		onScriptedDialogueEvent.Trigger(sde);
		UnityDebugLog.Log("SCRIPT - displaying dialogue [" + zDialogueScriptCommand.Character + "]: " + zDialogueScriptCommand.Text);
	}
	
	public bool IsCommandSatisfied(FrontendDialogueScriptCommand zDialogeScriptCommand)
	{
		// Clears the whole cache when it is used, so a single finished event satisfies only one
		// dialogue command even inside the same loop.
		if (eventCache.DialogFinishedEvents.Count > 0)
		{
			ClearEventCache();
			return true;
		}
		return false;
	}

	private void ExecuteNextCommand()
	{
		currentCommandIndex++;
		
		ExecuteCommand(CurrentScriptCommand);
	}
	
	private void ExecuteCommand(FrontendScriptCommand zScriptCommand)
	{
		zScriptCommand.PerformExecutionHandshake(this);
	}
	
	private bool IsCurrentCommandSatisfied()
	{
		return CurrentScriptCommand.PerformSatisfactionHandshake(this);
	}

	private void ClearEventCache()
	{
		this.eventCache.Clear();
	}
	
	private bool DebugScriptSkip()
	{
		// Works only in the editor. GetKeyDown is true only in the frame the key went down, so
		// holding the key skips only once.
		if (Application.isEditor 
		    && !debugSkippedThisFrame
		    && Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			debugSkippedThisFrame = true;
			UnityDebugLog.Log("DEBUG SCRIPT SKIP!");
			return true;
		}
		return false;
	}
}
