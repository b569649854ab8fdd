/// <summary>
/// Layers event kinds on the base tower attack event, each with a matching setup. Hits add a target
/// id; threat hits then add damage, traffic hits add nothing more, and slows add strength and
/// duration.
/// </summary>
public class TowerAttackHitEventSetup : TowerAttackEventSetup
{
	public int targetUid;
}
public abstract class TowerAttackHitEvent : TowerAttackEvent
{
	public int targetUid;

	public TowerAttackHitEvent(TowerAttackHitEventSetup zSetup) : base(zSetup)
	{
		targetUid = zSetup.targetUid;
	}
}

public class TowerAttackHitThreatEventSetup : TowerAttackHitEventSetup
{
	public float damage;
}
/// <summary>
/// Damage is copied from the setup and is read-only afterwards.
/// </summary>
public class TowerAttackHitThreatEvent : TowerAttackHitEvent
{
	public float Damage { get; private set; }

	public TowerAttackHitThreatEvent(TowerAttackHitThreatEventSetup zSetup) : base(zSetup)
	{
		Damage = zSetup.damage;
	}
}

public class TowerAttackHitTrafficEventSetup : TowerAttackHitEventSetup {}
public class TowerAttackHitTrafficEvent : TowerAttackHitEvent
{
	public TowerAttackHitTrafficEvent(TowerAttackHitTrafficEventSetup zSetup) : base(zSetup) {}
}

public class TowerAttackSlowThreatEventSetup : TowerAttackHitEventSetup
{
	public float slowMultiplier;
	public float slowTime;
}
/// <summary>
/// Sent alongside a damage hit by the area attack; its values are fixed at construction.
/// </summary>
public class TowerAttackSlowThreatEvent : TowerAttackHitEvent
{
	public float SlowMultiplier { get; private set; }
	public float SlowTime { get; private set; }

	public TowerAttackSlowThreatEvent(TowerAttackSlowThreatEventSetup zSetup) : base(zSetup)
	{
		SlowMultiplier 	= zSetup.slowMultiplier;
		SlowTime 		= zSetup.slowTime;
	}
}
