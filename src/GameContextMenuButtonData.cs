/// <summary>
/// Plain carrier for one context-menu button: display text, cost and state flags, plus the type
/// fields that the owning menu reads back in its Action. Fields that a given option does not fill
/// keep their defaults.
/// </summary>
public class GameContextMenuButtonData
{
	public string name;
	public string spriteName;
	public int cost;
	public bool canAfford;
	public bool pressable;
	public bool allowed;
	public bool correctTowerSocket;
	
	public eGameContextMenuButtonPosition position;
	public eTowerType towerType;
	public eTowerUpgradeType towerUpgradeType = eTowerUpgradeType.NONE;
	public eIsePolicySubType isePolicySubType;
	public eIsePolicyValue isePolicyValue;
	public eIsePolicyType isePolicyType;
	public eHubUpgradeType hubUpgradeType;
	public eUserPortalUpgradeType userPortalUpgradeType;
}
