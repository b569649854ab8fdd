/*
 * Holds the per-attack numbers of an area attack. The setup carries the radius, damage per hit,
 * time between hits and fade time. The attack copies them once at construction and exposes them
 * read-only, while the hit timer stays writable so the controller can accumulate into it.
 */
using UnityEngine;

public class FirewallAttackSetup : TowerAttackSetup
{
	public float areaRadius;
	public float damagePerHit;
	public float timePerBlastHit;
	public float fadeTime;
}

public class FirewallAttack : TowerAttack
{
	private float timeSinceLastDamage;

	private float areaRadius;
	private float damagePerHit;
	private float timePerBlastHit;
	private float fadeTime;

	public float TimeSinceLastDamage
	{
		get
		{
			return timeSinceLastDamage;
		}
		set
		{
			timeSinceLastDamage = value;
		}
	}

	public float AreaRadius
	{
		get
		{
			return areaRadius;
		}
	}

	public float DamagePerHit
	{
		get
		{
			return damagePerHit;
		}
	}

	public float TimePerBlastHit
	{
		get
		{
			return timePerBlastHit;
		}
	}

	public float FadeTime
	{
		get
		{
			return fadeTime;
		}
	}

	public FirewallAttack(FirewallAttackSetup zSetup) : base(zSetup)
	{
		areaRadius = zSetup.areaRadius;
		damagePerHit = zSetup.damagePerHit;
		timePerBlastHit = zSetup.timePerBlastHit;
		fadeTime = zSetup.fadeTime;
	}
}
