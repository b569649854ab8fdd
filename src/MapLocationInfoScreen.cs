using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the per-location page: one button per level, a description, a preview image, and a play
/// button that is enabled only for a playable chosen level.
/// </summary>
public class MapLocationInfoScreen : MonoBehaviour
{
#pragma warning disable 649 
    // Unity UI system serializable fields

    [System.Serializable]
    public class PositionOverride
    {
        public eMapLocation location;
        public float xOffset;
    }

    [SerializeField]
    private MapLocationSpecificObject[] locationSpecificObjects;

    [SerializeField]
    UILabel descriptionLabel;

    [SerializeField]
    string defaultDescriptionKey;

    [SerializeField]
    MapPlayButton playLevelButton;

    [SerializeField]
    MapCloseLocationButton cancelButton;

    [SerializeField]
    private GenericEventButton blackout;

    [SerializeField]
    MenuPage mapscreen;

    [SerializeField]
    UIWidget buttonContainer;

    [SerializeField]
    UISprite previewImage;

    [SerializeField]
    MapLevelButton buttonPrefab;

    [SerializeField]
    float buttonSeparation;

    [SerializeField]
    Vector2 buttonOffset;

    [SerializeField]
    Vector2 buttonDimension;

#pragma warning restore 649 

    eMapLocation chosenLocation;
    int chosenLevelIndex = -1;

    SafeEvent<int> onPlayGame = new SafeEvent<int>();
    List<MapLevelButton> levelButtons = new List<MapLevelButton>();

    public IListenableEvent<int> OnPlayGame
    {
        get { return onPlayGame; }
    }

    public eMapLocation ChosenLocation
    {
        get { return chosenLocation; }
    }

    void Start()
    {
        playLevelButton.OnClicked.AddListener(OnPlayClicked);
        cancelButton.OnClicked.AddListener(OnCancelClicked);
        blackout.OnClicked.AddListener(OnCancelClicked);
    }

    /// <summary>
    /// Given a location, the screen will open with the information about a particular location,
    /// and instantiate buttons for each level at the location, and display the correct preview image
    /// </summary>
    /// <param name="zLocation"></param>
    public void OpenLocation(eMapLocation zLocation)
    {
        chosenLocation = zLocation;
        RefreshLevelInfo();
        // Play stays disabled until a level is chosen; SetDefaultLevelButtonSelected below then
        // chooses one.
        SetPlayButtonState(false);

        // set up the background to be specific to the map location
        MapLocationData locationData = SingletonMonoBehaviour<DataLibrary>.Instance.GetMapLocationData(zLocation);

        // Only backgrounds tagged with the opened location stay visible.
        foreach (var obj in locationSpecificObjects)
        {
            obj.gameObject.SetActive(zLocation == obj.Location);
        }
		
		// create the level buttons for the current open location

        int levelCount = 0;

        foreach (var level in locationData.Levels)
        {
            CreateLevelButton(level, ref levelCount);
        }

        // no level is highlighted
        SetLevelButtonsSelected(-1);
		
		// then once all the level buttons are created, set the first one as "on" to indicate the first available levelid
        SetDefaultLevelButtonSelected();
    }

    /// <summary>
    /// Buttons are laid out in a column in the order they are created, and levelCount advances by
    /// one for each button.
    /// </summary>
    void CreateLevelButton(MapLocationLevel zLevel, ref int levelCount)
    {
        int levelIndex = zLevel.LevelIndex;
        int locationIndex = zLevel.LocationIndex;

        // A fresh clone is made on every open; Close destroys the clones and clears the list.
        MapLevelButton button = buttonPrefab.gameObject.InstantiateClone<MapLevelButton>(buttonContainer.gameObject);
        button.Init(levelIndex, locationIndex, ChooseLevel);

        Vector2 pos = ButtonPos(levelCount);
        UIWidget widget = button.GetComponent<UIWidget>();
        widget.leftAnchor.target = buttonContainer.transform;
        widget.rightAnchor.target = buttonContainer.transform;
        widget.topAnchor.target = buttonContainer.transform;
        widget.bottomAnchor.target = buttonContainer.transform;
        // Anchors are relative to the container's left and top edges, and each button spans
        // buttonDimension from its offset.
        widget.leftAnchor.Set(0.0f, pos.x);
        widget.rightAnchor.Set(0.0f, buttonDimension.x + pos.x);
        widget.topAnchor.Set(1.0f, pos.y);
        widget.bottomAnchor.Set(1.0f, buttonDimension.y + pos.y);
        ++levelCount;

        button.SetLevelStarRating(levelIndex);
        levelButtons.Add(button);
    }

    Vector2 ButtonPos(int zLevelCount)
    {
        // With offset (10,-20) and separation 50, the third button (count 2) is placed at
        // (10,-120).
        return new Vector2(buttonOffset.x, buttonOffset.y - zLevelCount * buttonSeparation);
    }

    /// <summary>
    /// Passed to every button as its click callback; it updates the text, the play state and all
    /// button states.
    /// </summary>
    void ChooseLevel(int levelIndex)
    {
        chosenLevelIndex = levelIndex;
        RefreshLevelInfo();
        bool playable = Player.CanPlayLevel(levelIndex);
        SetPlayButtonState(playable);

        // re-calculate the current state of each button
        SetLevelButtonsSelected(levelIndex);
    }

    /// <summary>
    /// Determine if the Play Button is able to be clicked
    /// </summary>
    /// <param name="active"></param>
    void SetPlayButtonState(bool active)
    {
        playLevelButton.SetActive(active);
    }

    /// <summary>
    /// Iterates through the level buttons, and highlights the button with the corresponding level index. All other buttons are normal
    /// </summary>
    /// <param name="levelIndex"></param>
    void SetLevelButtonsSelected(int levelIndex)
    {
        // Locked takes priority over selected, so a chosen level that cannot be played is still
        // shown as UNAVAILABLE.
        foreach (var btn in levelButtons)
        {
            bool unlocked = Player.IsLevelNew(btn.LevelIndex);

            if (!Player.CanPlayLevel(btn.LevelIndex))
            {
                btn.SetState(MapLevelButton.eState.UNAVAILABLE);
            }
            else if (btn.LevelIndex == levelIndex)
            {
                btn.SetState(MapLevelButton.eState.SELECTED);

                if (unlocked)
                {
                    btn.SetState(MapLevelButton.eState.SELECTED_UNLOCKED);
                }
            }
            else if (unlocked)
            {
                btn.SetState(MapLevelButton.eState.UNLOCKED);
            }
            else
            {
                btn.SetState(MapLevelButton.eState.UNSELECTED);
            }
        }
    }

    /// <summary>
    /// Picks the playable button with the highest level index. If every button is UNAVAILABLE,
    /// no level is chosen.
    /// </summary>
    void SetDefaultLevelButtonSelected()
    {
        MapLevelButton buttonToSelect = null;

        foreach (var btn in levelButtons)
        {
            if (btn.State == MapLevelButton.eState.UNAVAILABLE)
            {
                continue;
            }

            if (buttonToSelect == null)
            {
                buttonToSelect = btn;
            }

            if (btn.LevelIndex > buttonToSelect.LevelIndex)
            {
                buttonToSelect = btn;
            }
        }

        if (buttonToSelect == null)
        {
            return;
        }

        ChooseLevel(buttonToSelect.LevelIndex);
    }

    /// <summary>
    /// Refresh the info displayed on-screen (for the selected level)
    /// </summary>
    void RefreshLevelInfo()
    {
        // chosenLevelIndex is -1 when no level is chosen, and the localised default text is shown
        // in that case.
        if (chosenLevelIndex >= 0)
        {
            LevelData levelData = SingletonMonoBehaviour<DataLibrary>.Instance.GetLevelData(chosenLevelIndex);
            descriptionLabel.text = levelData.Description;
        }
        else
        {
            descriptionLabel.text = LocalisationManager.GetLocalisedString(defaultDescriptionKey);
        }
		
        // Builds a name such as "preview_OFFICE_2", using -1 when the level does not belong to
        // this location.
        previewImage.spriteName = "preview_" + chosenLocation + "_" + LocationIndex(chosenLevelIndex);
    }
	
	
    /// <summary>
    /// The event carries the chosen index before Close resets it to -1.
    /// </summary>
    void OnPlayClicked()
    {
        // Goal: Actually play the game ffs
        onPlayGame.Trigger(chosenLevelIndex);
        Close();
    }

    void OnCancelClicked()
    {
        // play a noise
        SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("closeLocationPage", string.Empty);

        Close();
    }

    /// <summary>
    /// Resets the selection, destroys the cloned buttons and returns the map page to its own
    /// context.
    /// </summary>
    void Close()
    {
        chosenLocation = eMapLocation.NONE;
        chosenLevelIndex = -1;

        // destroy all mapbuttons
        foreach (var btn in levelButtons)
        {
            Destroy(btn.gameObject);
        }

        mapscreen.FindAndSetContext(mapscreen.Identity);

        levelButtons.Clear();
    }

    void Log(object input)
    {
        UnityDebugLog.Log("MapLocationInfoScreen: " + input.ToString(), this);
    }

    /// <summary>
    /// Maps a level index to its position within the chosen location; returns -1 when the level is
    /// not there.
    /// </summary>
    int LocationIndex(int levelIndex)
    {
        MapLocationData locationData = SingletonMonoBehaviour<DataLibrary>.Instance.GetMapLocationData(chosenLocation);

        foreach (var level in locationData.Levels)
        {
            if (level.LevelIndex == levelIndex)
            {
                return level.LocationIndex;
            }
        }

        return -1; // oops
    }
}
