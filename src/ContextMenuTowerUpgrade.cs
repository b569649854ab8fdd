/*
 * Holds one tower upgrade choice for a context menu. setAllowed asks the permission provider
 * whether UPGRADE_TOWER is permitted for this upgrade type, and CreateData copies the fields into
 * button data. allowed stays false until setAllowed has run.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ContextMenuTowerUpgrade
{
	public eTowerUpgradeType type;
	public string name;
	public int cost;
	public bool canAfford;
	public bool allowed;	
	
	public void setAllowed(IInteractionPermissionInformationProvider InteractionPermissionInfo)
	{
		Dictionary<string, object> data = new Dictionary<string, object>();
		data["upgradeType"] = this.type;
		this.allowed = InteractionPermissionInfo.IsBaseInteractionAllowed(eInteractionType.UPGRADE_TOWER, data);
	}
	
	public GameContextMenuButtonData CreateData()
	{
		return new GameContextMenuButtonData() 
		{
			name = this.name,
			towerUpgradeType = this.type,
			cost = this.cost,
			canAfford = this.canAfford,
			allowed = this.allowed
		};
	}
}
