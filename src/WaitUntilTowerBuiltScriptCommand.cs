using System;
using System.Xml.Serialization;

/// <summary>
/// Script command that waits until a tower of the given type is bought.
/// </summary>
[Serializable]
public class WaitUntilTowerBuiltScriptCommand : LevelScriptCommand
{
	#region Public interface
	
	[XmlAttribute("towerType")]
	public eTowerType TowerType { get; set; }
	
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
