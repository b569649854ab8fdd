using System;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Script command that scrolls the world view to a point, given as "x" and "y" attributes.
/// </summary>
[Serializable]
public class SetScrollPointScriptCommand : LevelScriptCommand
{
	#region Public interface
	
	[XmlAttribute("x")]
	public float X { get { return pos.x; } set { pos.x = value; } }
	
	[XmlAttribute("y")]
	public float Y { get { return pos.y; } set { pos.y = value; } }
	
	[XmlIgnore]
	public Vector2 Pos { get { return pos; } }
	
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

	#region Private members
	private Vector2 pos;
	#endregion
}
