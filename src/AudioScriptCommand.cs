using System;
using System.Xml.Serialization;

/// <summary>
/// Script command that changes the background audio to the named clip.
/// </summary>
[Serializable]
public class AudioScriptCommand : LevelScriptCommand
{
	#region Public interface
	
	[XmlAttribute("clipName")]
	public string ClipName { get; set; }
	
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
