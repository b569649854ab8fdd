using System;
using System.Xml.Serialization;

/// <summary>
/// Script command that hints at one ISE policy setting and waits until an ISE policy is changed.
/// </summary>
[Serializable]
public class WaitUntilIsePolicySetScriptCommand : LevelScriptCommand
{
	#region Public interface
	
	[XmlAttribute("policyType")]
	public eIsePolicySubType PolicyType { get; set; }
	
	[XmlAttribute("policyValue")]
	public eIsePolicyValue PolicyValue { get; set; }
	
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
