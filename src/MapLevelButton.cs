/*
 * Drives one level button on the location screen. Init takes a level index, a location index and a
 * selection callback. SetState colours every configured widget, enables or disables the collider
 * and scale effect, and shows a new-level shine. A press temporarily switches to PRESSED and the
 * release restores the state saved at the press. A click passes the level index to the callback.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Controls the level selection map button
/// </summary>
public class MapLevelButton : MenuButton
{
    public const string MAP_BUTTON_NUMBER_SPRITE_NAME_PREFIX = "button_";

    /// <summary>
    /// UNLOCKED and SELECTED_UNLOCKED mark levels that are new to the player and show the shine.
    /// </summary>
    public enum eState
    {
        UNSELECTED,
        UNAVAILABLE,
        SELECTED,
        UNLOCKED,
        SELECTED_UNLOCKED,
		PRESSED
    }

    [System.Serializable]
    public class MapLevelButtonComponent
    {
        public UIWidget widget;
        /// <summary>
        /// When set, the widget must be a UISprite; Init then gives it the location number sprite.
        /// </summary>
        public bool numberSprite;

        public Color selected = Color.white;
        public Color unselected = Color.white;
        public Color unavailable = Color.white;
        public Color newlyUnlocked = Color.white;
		public Color pressed = Color.white;

        /// <summary>
        /// Both selected states share one colour. A state with no case leaves the widget colour
        /// unchanged.
        /// </summary>
        public void SetColour(eState zState)
        {
            switch (zState)
            {
                case eState.SELECTED:
                case eState.SELECTED_UNLOCKED:
                    widget.color = selected;
                    break;

                case eState.UNAVAILABLE:
                    widget.color = unavailable;
                    break;

                case eState.UNSELECTED:
                    widget.color = unselected;
                    break;

                case eState.UNLOCKED:
                    widget.color = newlyUnlocked;
                    break;
				
				case eState.PRESSED:
					widget.color = pressed;
					break;
            }
        }

        /// <summary>
        /// Only UNSELECTED, UNLOCKED and PRESSED get their own colour here. Every other state,
        /// including both selected states, returns the unavailable colour.
        /// </summary>
        public Color Colour(eState zState)
        {
            switch (zState)
            {
                case eState.UNSELECTED:
                    return unselected;

                case eState.UNLOCKED:
                    return newlyUnlocked;
				
				case eState.PRESSED:
					return pressed;
            }

            return unavailable;
        }
    }

#pragma warning disable 649 
    [SerializeField]
    List<MapLevelButtonComponent> components = new List<MapLevelButtonComponent>();

    /// <summary>
    /// The star rating, which only displays for favourited missions
    /// </summary>
    [SerializeField]
    GameHudStarRatingDisplay starRatingDisplay;

	// new level highlight
    [SerializeField]
    private GameObject newLevelShine;
#pragma warning restore 649

    MenuButtonTargetScale scaleChanger;
    int levelIndex;

    eState state;
    /// <summary>
    /// Written only in OnButtonPress, so it keeps its last value across later SetState calls.
    /// </summary>
    eState previousState;

    /// <summary>
    /// A callback to trigger when the chosen level index
    /// </summary>
    Action<int> callback;

    public int LevelIndex
    {
        get { return levelIndex; }
    } 

    public eState State
    {
        get { return state; }
    }

    public void Init(int zLevelIndex, int zLocationIndex, Action<int> zCallback)
    {
        levelIndex = zLevelIndex;
        callback = zCallback;

        // SetState uses scaleChanger, so Init has to run before any state change.
        scaleChanger = GetComponent<MenuButtonTargetScale>();

        foreach (var comp in components)
        {
            if (comp.numberSprite)
            {
                // Builds a name such as "button_3" for location index 3.
                string spriteName = MAP_BUTTON_NUMBER_SPRITE_NAME_PREFIX + zLocationIndex;
                UISprite numberSprite = comp.widget as UISprite;
                numberSprite.spriteName = spriteName;
            }
        }

        // Every button starts UNSELECTED until the screen works out its real state.
        SetState(eState.UNSELECTED);
    }

    public void SetState(eState zState)
    {
        state = zState;

        switch (state)
        {
            case eState.UNSELECTED:
            case eState.SELECTED:
            case eState.UNLOCKED:
            case eState.SELECTED_UNLOCKED:
			case eState.PRESSED:
            default:

                collider.enabled = true;
                scaleChanger.SetButtonState(true);

                // Shows the shine while the button is new, or while it is PRESSED after being new,
                // so pressing does not hide it.
                newLevelShine.SetActive(state == eState.UNLOCKED || state == eState.SELECTED_UNLOCKED || previousState == eState.UNLOCKED || previousState == eState.SELECTED_UNLOCKED);
                break;

            case eState.UNAVAILABLE:
                // Turning off the collider stops the button receiving pointer input at all.
                collider.enabled = false;
                scaleChanger.SetButtonState(false);
                newLevelShine.SetActive(false);
                break;
        }

        foreach (var comp in components)
        {
            comp.SetColour(state);
        }
    }

    public void SetLevelStarRating(int zLevelIndex)
    {
        starRatingDisplay.DisplayStars(Player.GetResultForLevel(zLevelIndex));
    }

    protected override void OnButtonClick()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("buttonHighlightLevel", string.Empty);

        // Only the four normal states forward the level index; PRESSED and UNAVAILABLE are
        // ignored.
        switch (state)
        {
            case eState.UNSELECTED:
            case eState.SELECTED:
            case eState.UNLOCKED:
            case eState.SELECTED_UNLOCKED:
                callback.Invoke(levelIndex);
                break;

                // don't care about anything else - this shouldn't happen anyway?! 
        }
    }

    /// <summary>
    /// Action triggered when the pointer is tapped/mouse held down on a button
    /// May be cancelled if the pointer moves off the button when released
    /// </summary>
    protected override void OnButtonPress()
    {
        // Unavailable buttons keep their look and get no press handling.
        if (state == eState.UNAVAILABLE)
        {
            return;
        }
		
		base.OnButtonPress();

        // Saves the state so the release can restore it and so the shine logic can see it.
        previousState = state;
        SetState(eState.PRESSED);
    }

    /// <summary>
    /// Action that is triggered when the pointer is released from a tap on the button
    /// </summary>
    protected override void OnButtonRelease()
    {
        base.OnButtonRelease();
        // Restores the state saved at the press.
        SetState(previousState);
    }
}
