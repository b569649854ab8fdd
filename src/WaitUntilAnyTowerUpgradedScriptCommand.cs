using System;
using System.Xml.Serialization;

/// <summary>
/// Script command that waits until a tower gets an upgrade of the given type.
/// </summary>
[Serializable]
public class WaitUntilAnyTowerUpgradedScriptCommand : LevelScriptCommand
{
	#region Public interface
	
	[XmlAttribute("upgradeType")]
	public eTowerUpgradeType UpgradeType { get; set; }
	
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
