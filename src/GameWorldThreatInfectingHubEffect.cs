/*
 * Pairs the effect data and runtime effect that carry the infecting threat's type and the target
 * hub's position, which the controller uses to choose a facing.
 */
using UnityEngine;

public class GameWorldThreatInfectingHubEffectData : GameWorldEffectData
{
	public eThreatType threatType;
	public Vector2 hubPos;
}

public class GameWorldThreatInfectingHubEffect : GameWorldEffect
{
	[SerializeField]
	private eThreatType threatType;
	public eThreatType ThreatType{get{return threatType;}set{threatType = value;}}
	
	[SerializeField]
	private Vector2 hubPos;
	public Vector2 HubPos{get{return hubPos;}set{hubPos = value;}}
	
}
