/// <summary>
/// Tower purchase request or confirmation: socket id, tower type, and the cost GameSession checks
/// against currency.
/// </summary>
public class TowerPurchaseEvent
{
	public int socketUid;
	public eTowerType towerType;
	public float towerCost;

	public TowerPurchaseEvent(int zSocketId, eTowerType zTowerType, float zTowerCost)
	{
		socketUid = zSocketId;
		towerType = zTowerType;
		towerCost = zTowerCost;
	}
}
