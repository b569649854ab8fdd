/*
 * A script command that shows one line of dialogue, taking its speaker, portrait side and text
 * from XML. Both handshakes hand this command back to the executor so that the executor's
 * dialogue-specific overloads run. The game stays paused while the command runs.
 */
using System;
using System.Xml.Serialization;

[Serializable]
public class FrontendDialogueScriptCommand : FrontendScriptCommand
{
	#region Public interface
	
	[XmlAttribute("character")]
	public eDialogueCharacter Character { get; set; }
	
	[XmlText]
	public string Text { get; set; }
	
	[XmlAttribute("side")]
	public eDialogPortraitSide Side { get; set; }
	
	#endregion
	
	public override void PerformExecutionHandshake(FrontendScriptExecutor zScriptExecutor)
	{
		zScriptExecutor.ExecuteCommand(this);
	}
	
	public override bool PerformSatisfactionHandshake(FrontendScriptExecutor zScriptExecutor)
	{
		return zScriptExecutor.IsCommandSatisfied(this);
	}

	public override bool PauseGameDuring { get { return true; } }
}
