using UnityEngine;

/// <summary>
/// Listens for potential clicks on the 'confim delete save' button - fires a successful even if clicked
/// </summary>
public class ConfirmDeleteSaveButton : GenericEventChangeContextButton
{
#pragma warning disable 649 
    [SerializeField]
    private GameObject deleteSaveOverlay;
#pragma warning restore 649 

    protected override void OnButtonClick()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("confirmDeleteSave", string.Empty);
        onClickEvent.Trigger();

        deleteSaveOverlay.SetActive(false);
    }
}
