/// <summary>
/// Tower upgrade request or confirmation: entity id, tower type, upgrade type, and the cost
/// GameSession checks against currency.
/// </summary>
public class TowerUpgradeEvent {
	
	public int entityUid;
	public eTowerType towerType;
	public eTowerUpgradeType upgradeType;
	public float upgradeCost;

	public TowerUpgradeEvent(int zEntityId, eTowerType zTowerType, eTowerUpgradeType zUpgradeType, float zUpgradeCost)
	{
		entityUid = zEntityId;
		towerType = zTowerType;
		upgradeType = zUpgradeType;
		upgradeCost = zUpgradeCost;
	}
}
