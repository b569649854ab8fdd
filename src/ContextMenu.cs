/// <summary>
/// Plain data records for context-menu actions: building a tower on a socket, upgrading a tower,
/// hub or user portal, or changing a user portal policy, with target ids and costs.
/// </summary>
public class GameContextMenuTowerBuildPlan
{
	public eTowerType towerType;
	public int socketEntityUid;
	public float cost;
}

public class GameContextMenuTowerUpgradePlan
{
	public int towerEntityId;
	public eTowerUpgradeType type;
	public float cost;
}

public class GameContextMenuUserPortalPolicyChangePlan
{
	public int iseEntityId;
	public eIsePolicySubType type;
	public eIsePolicyValue value;
}

public class GameContextMenuHubUpgradePlan
{
	public int hubEntityId;
	public eHubUpgradeType type;
	public float cost;
}

public class GameContextMenuUserPortalUpgradePlan
{
	public int userPortalEntityId;
	public eUserPortalUpgradeType type;
	public float cost;
}
