using UnityEngine;

/// <summary>
/// Listens for potential clicks on the 'decline delete save' button
/// </summary>
public class DeclineDeleteSaveButton : MenuButton
{
#pragma warning disable 649
    [SerializeField]
    private GameObject deleteSaveOverlay;
#pragma warning restore 649

    protected override void OnButtonClick()
    {
        deleteSaveOverlay.SetActive(false);
        SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("declineDeleteSave", string.Empty);
    }
}
