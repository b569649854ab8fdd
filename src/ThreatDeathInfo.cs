/*
 * Data holder pairing a threat's spawn origin with its world position.
 */
using UnityEngine;

public class ThreatDeathInfo
{
	public eThreatSpawnOrigin spawnOrigin;
	public Vector2 posInWorld;
}
