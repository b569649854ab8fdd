/// <summary>
/// Setup objects carry the ids, upgrade flag and attack type of a tower attack event, and the event
/// copies those four fields when it is constructed.
/// </summary>
public class TowerAttackEventSetup
{
	public int attackUid;
	public int towerUid;
	public bool towerUpgraded;
	public eTowerAttackType towerAttackType;
}

public class TowerAttackEvent
{
	public int attackUid;
	public int towerUid;
	public bool towerUpgraded;
	public eTowerAttackType towerAttackType;

	public TowerAttackEvent(TowerAttackEventSetup zSetup)
	{
		attackUid = zSetup.attackUid;
		towerUid = zSetup.towerUid;
		towerUpgraded = zSetup.towerUpgraded;
		towerAttackType = zSetup.towerAttackType;
	}
}
