/// <summary>
/// Tracks the tapped entity uid; -1 means nothing is selected, so any non-negative uid counts as
/// valid.
/// </summary>
public class SelectionInfo : ISelectionInfo
{
	public SelectionInfo()
	{
		SelectedEntityUid = -1;
	}

	public int SelectedEntityUid
	{
		get;
		set;
	}

	public bool SelectionIsValid
	{
		get { return SelectedEntityUid >= 0; }
	}

	public void HandleEntityTapEvent( int zEntityUid )
	{
		SelectedEntityUid = zEntityUid;
	}

	public void SelectNothing()
	{
		SelectedEntityUid = -1;
	}
}
