using System;
using System.Xml.Serialization;

/// <summary>
/// Script command that waits until the wave clock reaches WaveTime in wave WaveIndex, or a later
/// wave begins.
/// </summary>
[Serializable]
public class WaitUntilTimeScriptCommand : LevelScriptCommand
{
	#region Public interface
	
	[XmlAttribute("waveIndex")]
	public int WaveIndex { get; set; }
	
	[XmlAttribute("waveTime")]
	public float WaveTime { get; set; }
	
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
