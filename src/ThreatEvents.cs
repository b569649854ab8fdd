/*
 * Payload structs for threat events: a threat infecting a hub, a threat killed by a tower, and a
 * threat that stopped infecting. As structs they are copied whenever they are passed or assigned.
 */
using UnityEngine;

public struct ThreatInfectingHubEvent {
	public int threatUid;
	public float threatInfectionStrength;
	public eThreatType threatType;
	public Vector2 posInWorld;
	public string pathId;
}

public struct ThreatKilledByTowerEvent {
	public eThreatType threatType;
	public int towerUid;
	public eThreatSpawnOrigin threatSpawnOrigin;
	public Vector2 posInWorld;
}

public struct ThreatStoppedInfectingHubEvent {
	public float threatInfectionStrength;
}
