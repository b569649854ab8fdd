/// <summary>
/// Tower toggle attack range visibility event.
/// </summary>
public class TowerToggleAttackRangeVisibilityEvent
{
    /// <summary>
    /// Identifies which tower's range display to change, and makeVisible says whether to show or
    /// hide it.
    /// </summary>
    public int towerUid;
    public bool makeVisible;

    public TowerToggleAttackRangeVisibilityEvent(int zTowerUid, bool zMakeVisible)
    {
        towerUid = zTowerUid;
        makeVisible = zMakeVisible;
    }
    
    /// <summary>
    /// Each read creates a new hide event with tower uid 0 and makeVisible false.
    /// </summary>
    public static TowerToggleAttackRangeVisibilityEvent Hide
    {
        get { return new TowerToggleAttackRangeVisibilityEvent(0, false); }
    }
}
