using UnityEngine;

/// <summary>
/// Opens the page pageIdentity in the shared overlay.
/// </summary>
public class OpenSharedPopup : MenuButton
{
	[SerializeField]
	protected eMenuPageIdentity pageIdentity;

	protected override void OnButtonClick()
	{
		SingletonMonoBehaviour<SharedOverlay>.Instance.ShowPopup(pageIdentity);
	}
}
