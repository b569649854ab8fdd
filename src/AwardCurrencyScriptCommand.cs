using System;
using System.Xml.Serialization;

/// <summary>
/// Script command that gives the player currency.
/// </summary>
[Serializable]
public class AwardCurrencyScriptCommand : LevelScriptCommand
{
	#region Public interface
	
	[XmlAttribute("amount")]
	public float Amount { get; set; }
	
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
