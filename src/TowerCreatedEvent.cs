/// <summary>
/// Tower built event.
/// </summary>
public class TowerCreatedEvent : TowerEvent
{
    /// <summary>
    /// Identifies the socket the tower was built on, separate from the tower's own uid.
    /// </summary>
    public int towerSocketUid;

    public TowerCreatedEvent(int zTowerSocketUid, int zTowerUid) :base(zTowerUid)
    {
        towerSocketUid = zTowerSocketUid;
    }
}
