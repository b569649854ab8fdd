/*
 * Payload classes for notifications going out from the script and coming in to it. Some hold
 * public writable fields and others hold properties set once in the constructor. The
 * dialogue-finished, clear-selection and overlay-finished classes carry no data, so only their
 * arrival matters.
 */
using UnityEngine;

public class ScriptedAwardCurrencyEvent
{
	public float amount;

	public ScriptedAwardCurrencyEvent(float zAmount)
	{
		this.amount = zAmount;
	}
}

public class ScriptedClearHudSelectionEvent
{
    public ScriptedClearHudSelectionEvent()
    {
    }
}

/// <summary>
/// Carries no data: GameScriptExecutor treats any instance as the end of the current dialogue line.
/// </summary>
public class ScriptedDialogFinishedEvent
{
	public ScriptedDialogFinishedEvent()
	{

	}
}

public class ScriptedDialogueEvent
{
	/// <summary>
	/// The speaker, portrait side and text are copied from the dialogue command, and all three are
	/// read-only after construction.
	/// </summary>
	public eDialogueCharacter Character { get; private set; }
	public eDialogPortraitSide Side { get; private set; }
	public string Text { get; private set; }

    public ScriptedDialogueEvent( eDialogueCharacter zCharacter, eDialogPortraitSide zSide, string zText )
    {
        this.Character = zCharacter;
        this.Side = zSide;
        this.Text = zText;
    }
}

public class ScriptedHudOverlayFinishedEvent
{
	public ScriptedHudOverlayFinishedEvent()
	{
	}
}

public class ScriptedScrollPointEvent
{
	/// <summary>
	/// Receives the scroll command's Pos unchanged.
	/// </summary>
	public Vector2 InWorldPosition { get; private set; }

	public ScriptedScrollPointEvent(Vector2 zInWorldPosition)
	{
		InWorldPosition = zInWorldPosition;
	}
}

public class ScriptedToggleHudOverlayEvent
{
	public string name;
    public eScriptedHudOverlayState newState;

	public ScriptedToggleHudOverlayEvent(string zName, eScriptedHudOverlayState zNewState)
	{
		this.name = zName;
		this.newState = zNewState;
	}
}

public class ScriptedToggleHudVisibilityEvent
{
	public eScriptedHudVisiblityState newState;

	public ScriptedToggleHudVisibilityEvent(eScriptedHudVisiblityState zNewState)
	{
		newState = zNewState;
	}
}
