/// <summary>
/// Tower event.
/// </summary>
public class TowerEvent
{
	public int towerUid;
    /// <summary>
    /// Not set by the constructor; creators must assign it themselves.
    /// </summary>
    public eTowerType towerType;
	
	public TowerEvent(int zTowerUid)
	{
        towerUid = zTowerUid;
	}
}
