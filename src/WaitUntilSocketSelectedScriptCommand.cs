using System;
using System.Xml.Serialization;

/// <summary>
/// Script command that waits until the tower socket with the given id is selected.
/// </summary>
[Serializable]
public class WaitUntilSocketSelectedScriptCommand : LevelScriptCommand
{
	#region Public interface
	
	[XmlAttribute("socketId")]
	public int SocketId { get; set; }
	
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
