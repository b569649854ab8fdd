using System;
using System.Xml.Serialization;

/// <summary>
/// Script command that shows or hides the named HUD information overlay.
/// </summary>
[Serializable]
public class ToggleHudOverlayScriptCommand : LevelScriptCommand
{
	#region Public interface
	
	[XmlAttribute("name")]
	public string Name { get; set; }
	
	[XmlAttribute("newState")]
	public eScriptedHudOverlayState NewState { get; set; }
	
	#endregion
	
	/// <summary>
	/// Double dispatch: the executor picks its overload from this object's static type.
	/// </summary>
	public override void PerformExecutionHandshake(GameScriptExecutor zGameScriptExecutor)
	{
		zGameScriptExecutor.ExecuteCommand(this);
	}
	
	public override bool PerformSatisfactionHandshake(GameScriptExecutor zGameScriptExecutor)
	{
		return zGameScriptExecutor.IsCommandSatisfied(this);
	}
}
