/// <summary>
/// Hub upgrade request or confirmation: entity id, upgrade type, and the cost GameSession checks
/// against currency.
/// </summary>
public class HubUpgradeEvent {
	
	public int entityUid;
	public eHubUpgradeType upgradeType;
	public float upgradeCost;

	public HubUpgradeEvent(int zEntityId, eHubUpgradeType zUpgradeType, float zUpgradeCost)
	{
		entityUid = zEntityId;
		upgradeType = zUpgradeType;
		upgradeCost = zUpgradeCost;
	}
}
