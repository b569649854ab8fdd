using System;
using System.Xml.Serialization;

/// <summary>
/// Script command that sets how much of the HUD is shown.
/// </summary>
[Serializable]
public class ToggleHudVisiblityScriptCommand : LevelScriptCommand
{
	#region Public interface
	
	[XmlAttribute("newState")]
	public eScriptedHudVisiblityState NewState { get; set; }
	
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
