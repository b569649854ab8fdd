using UnityEngine;

/// <summary>
/// Listens for potential clicks on the 'erase save' button
/// </summary>
public class EraseSaveButton : MenuButton
{
#pragma warning disable 649
    [SerializeField]
    private GameObject deleteSaveOverlay;
#pragma warning restore 649
	
	// to avoid having too much code in the GUI button, the relevant interface popup
	// can be triggered through here.
    protected override void OnButtonClick()
    {
        deleteSaveOverlay.SetActive(true);
        SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("deleteSaveWarning", string.Empty);
    }
}
