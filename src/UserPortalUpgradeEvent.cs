/// <summary>
/// User portal upgrade request or confirmation: entity id, upgrade type, and the cost checked
/// against currency.
/// </summary>
public class UserPortalUpgradeEvent
{
	public int entityUid;
	public eUserPortalUpgradeType type;
	public float cost;
	
	public UserPortalUpgradeEvent(int zEntityUid, eUserPortalUpgradeType zType, float zCost)
	{
		entityUid = zEntityUid;
		type = zType;
		cost = zCost;
	}
}
