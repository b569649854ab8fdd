/*
 * Pairs the effect data and runtime effect that carry the killed threat's type, which decides the
 * effect's size.
 */
using UnityEngine;

public class GameWorldThreatKilledEffectData : GameWorldEffectData
{
	public eThreatType threatType;
}

public class GameWorldThreatKilledEffect : GameWorldEffect
{
	[SerializeField]
	private eThreatType threatType;
	public eThreatType ThreatType{get{return threatType;}set{threatType = value;}}
	
}
