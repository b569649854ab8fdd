/// <summary>
/// Adds the scanned traffic's id to the base tower attack event, copying it from the setup.
/// </summary>
public class TowerAttackTrafficEventSetup : TowerAttackEventSetup
{
	public int targetUid;
}

public class TowerAttackTrafficEvent : TowerAttackEvent
{
	public int targetUid;

	public TowerAttackTrafficEvent(TowerAttackTrafficEventSetup zSetup) : base(zSetup)
	{
		targetUid = zSetup.targetUid;
	}
}
