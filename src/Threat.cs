/*
 * Serializable state of a single threat. Speed, infection strength, path id and wave index are
 * fixed at construction, while health, path progress, lifecycle state, hub infection time and the
 * slow effect change as it plays. ThreatController drives all of these changes. A new threat
 * starts at full health in FOLLOWING_PATH, with a slow multiplier of 1 and no slow time left.
 */
using System;
using UnityEngine;

[Serializable]
public class Threat
{
	private float baseSpeed;
	private float infectionStrength;
	private string pathId;
	private int waveIndex;
	private eThreatType threatType;
	private float health;
	private float maxHealth;
	private float pathProgress;
	private float timeSpentInfectingHub;
	private float timeUntilSlowClears;
	private eThreatState state = eThreatState.FOLLOWING_PATH;
	/// <summary>
	/// Only applied while IsSlowed is true; a value of 1 would leave the speed unchanged.
	/// </summary>
	private float slowMultiplier = 1;

	public Threat( eThreatType zThreatType, float zMaxHealth, float zBaseSpeed, float zInfectionStrength, string zPathId, int zWaveIndex, eThreatSpawnOrigin zSpawnOrigin )
	{
		threatType = zThreatType;
		// Health starts equal to max health.
		health = zMaxHealth;
		maxHealth = zMaxHealth;
		baseSpeed = zBaseSpeed;
		infectionStrength = zInfectionStrength;
		pathId = zPathId;
		waveIndex = zWaveIndex;
		SpawnOrigin = zSpawnOrigin;
	}

	public float BaseSpeed { get { return baseSpeed; } }

	public float InfectionStrength { get { return infectionStrength; } }

	public string PathId { get { return pathId; } }

	public int WaveIndex { get { return waveIndex; } }

	public eThreatType ThreatType
	{
		get { return threatType; }
		set { threatType = value; }
	}

	public float Health
	{
		get { return health; }
		set { health = value; }
	}

    public float MaxHealth
    {
        get { return maxHealth; }
        set { maxHealth = value; }
    }

	public float PathProgress
	{
		get { return pathProgress; }
		set { pathProgress = value; }
	}

	public eThreatState State
	{
		get { return state; }
		set { state = value; }
	}

	public float TimeSpentInfectingHub
	{
		get { return timeSpentInfectingHub; }
		set { timeSpentInfectingHub = value; }
	}

	public eThreatSpawnOrigin SpawnOrigin { get; set; }

	/// <summary>
	/// The slow is active while its remaining time is positive; ThreatController counts that time
	/// down to zero while the threat follows its path.
	/// </summary>
	public bool IsSlowed { get { return timeUntilSlowClears > 0; } }

	public float SlowMultiplier
	{
		get { return slowMultiplier; }
		set { slowMultiplier = value; }
	}

	public float TimeUntilSlowClears
	{
		get { return timeUntilSlowClears; }
		set { timeUntilSlowClears = value; }
	}

	/// <summary>
	/// Exactly the five HOT_ types listed count as hot, and every other type does not.
	/// </summary>
	public static bool IsThreatTypeHot( eThreatType zType )
	{
		switch( zType )
		{
			case eThreatType.HOT_WORM: 		return true;
			case eThreatType.HOT_VIRUS: 	return true;
            case eThreatType.HOT_HACKER:    return true;
            case eThreatType.HOT_SPYWARE:   return true;
            case eThreatType.HOT_TROJAN:    return true;

            default:						return false;
		}
	}
}
