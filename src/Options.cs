using UnityEngine;

/// <summary>
/// Non-ui controller for the options menu slider bars
/// </summary>
public class Options : MonoBehaviour
{
#pragma warning disable 649 
    // Unity UI system serializable fields

    [SerializeField]
    private UISlider musicSlider;

    [SerializeField]
    private UISlider sfxSlider;

    [SerializeField]
    private OptionsBackButton optionsBackButton;

    [SerializeField]
    private MenuPageContainer pageContainer;

#pragma warning restore 649 

    static SafeEvent staticOnDeleteSave = new SafeEvent();

    public static IListenableEvent OnDeleteSave
    {
        get { return staticOnDeleteSave; }
    }

    public void ChangeMusicVolume()
    {
        // Volume is applied only during a slider callback, where UIProgressBar.current is set, so
        // code-driven value changes outside callbacks are ignored.
        if (UIProgressBar.current != null)
        {
            SingletonMonoBehaviour<PlayerOptions>.Instance.UpdateMusicVolume(musicSlider.value);
        }
    }

    public void ChangeSfxVolume()
    {
        if (UIProgressBar.current != null)
        {
            SingletonMonoBehaviour<PlayerOptions>.Instance.UpdateSfxVolume(sfxSlider.value);
        }
    }

    void Start()
    {
        // Inactive children are included because the confirm button sits in an overlay that is
        // hidden at start.
        ConfirmDeleteSaveButton[] confirmButtons = GetComponentsInChildren<ConfirmDeleteSaveButton>(true);
        foreach (var button in confirmButtons)
        {
            button.OnClicked.AddListener(DeleteSave);
        }

        musicSlider.value = SingletonMonoBehaviour<PlayerOptions>.Instance.MusicVolume;
        sfxSlider.value = SingletonMonoBehaviour<PlayerOptions>.Instance.SfxVolume;

        // Falls back to a child back button when none is assigned in the inspector.
        if (optionsBackButton == null)
        {
            optionsBackButton = GetComponentInChildren<OptionsBackButton>();
        }
    }

    /// <summary>
    /// The save has been deleted. Trigger events so that everything gets an update,
    /// then jump back to the main menu
    /// </summary>
    void DeleteSave()
    {
        // Resetting the sliders is what restores full volume, and only if their change callbacks
        // pass the check above.
        ResetVolume();
        optionsBackButton.ForceContextChange();

        // Fire an event for any pre-existing map screens to destroy themselves
        staticOnDeleteSave.Trigger();
    }

    //MonoBehaviour disable function, called when object disabled (setactive(false))
    void OnDisable()
    {
        // Hiding the options page resets its sub-pages, so it always reopens on its first page.
        pageContainer.SetInitialContext();
    }

    void ResetVolume()
    {
        musicSlider.value = 1f;
        sfxSlider.value = 1f;
    }
}
