using System;
using System.Xml.Serialization;

/// <summary>
/// Script command that swaps the permission definition of one layer (base, current or
/// conversation) for the named one.
/// </summary>
[Serializable]
public class ToggleInteractionPermissionScriptCommand : LevelScriptCommand
{
	#region Public interface
	
	[XmlAttribute("target")]
	public eInteractionPermissionTarget Target { get; set; }
	
	[XmlAttribute("newDefinition")]
	public string NewDefinition { get; set; }
	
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
