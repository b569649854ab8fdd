using UnityEngine;

/// <summary>
/// The share button of the service that FacebookShare stands in for. The service is signed out, so
/// a tap shows the share failure at once and a share is never left loading.
/// </summary>
public class FacebookButton : MenuButton
{
	[SerializeField]
	private SharePopupVisual sharePopupVisual;

	/// <summary>
	/// Read by the other share button, which ignores taps while this one is loading.
	/// </summary>
	public bool isLoading
	{
		get{ return false; }
	}

	protected override void OnButtonClick()
	{
		sharePopupVisual.OpenConnectionFailedPage( "SHARE_FAILED" );
	}
}
