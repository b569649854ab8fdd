using System;
using System.Xml.Serialization;

/// <summary>
/// Script command that waits until any tower socket is selected.
/// </summary>
[Serializable]
public class WaitUntilAnySocketSelectedScriptCommand : LevelScriptCommand
{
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
