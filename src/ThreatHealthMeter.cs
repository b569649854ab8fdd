/*
 * Holds a threat's maximum health, which is fixed when the meter is built.
 */
using UnityEngine;

/// <summary>
/// Threat health meter.
/// </summary>
public class ThreatHealthMeter
{
	private float maxHealth;
	public float MaxHealth {
		get { return maxHealth; }
		private set { maxHealth = value; }
	}
	
	public ThreatHealthMeter(float zMaxHealth)
	{
		MaxHealth = zMaxHealth;
	}
}
