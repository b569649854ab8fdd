/*
 * Play button for the location screen that only raises its click event while active. SetActive
 * drives the colour and scale effects and recolours each configured widget. The widget that the
 * colour effect targets also has its state colour passed to that effect, so both agree.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Behaves like a generic event button, but also has specialised behaviour to recolor other things when set active or inactive
/// </summary>
public class MapPlayButton : MenuButton
{
    /// <summary>
    /// INACTIVE is the enum default, so the button counts as inactive until SetActive is first
    /// called.
    /// </summary>
    public enum eState
    {
        INACTIVE,
        ACTIVE
    }

    [System.Serializable]
    public class MapPlayButtonComponent
    {
        public UIWidget widget;

        public Color available = Color.white;
        public Color unavailable = Color.white;

        public void SetColour(eState zState)
        {
            switch (zState)
            {
                case eState.ACTIVE:
                    widget.color = available;
                    break;

                case eState.INACTIVE:
                    widget.color = unavailable;
                    break;

                default:
                    Debug.LogError("unrecognised state " + zState);
                    break;
            }
        }

        /// <summary>
        /// Any state other than INACTIVE falls through to the available colour.
        /// </summary>
        public Color Colour(eState zState)
        {
            switch (zState)
            {
                case eState.ACTIVE:
                default:
                    return available;

                case eState.INACTIVE:
                    return unavailable;
            }
        }
    }

    eState state;
	
    #pragma warning disable 649 
    [SerializeField]
    List<MapPlayButtonComponent> components = new List<MapPlayButtonComponent>();
    #pragma warning restore 649 

    MenuButtonTargetColour targetColour;

    MenuButtonTargetScale targetScale;

    /// <summary>
    /// Lets SetActive fetch the components itself if it is called before Awake has run.
    /// </summary>
    bool initialised;

    SafeEvent onClickEvent = new SafeEvent();

    public IListenableEvent OnClicked
    {
        get { return onClickEvent; }
    }

    void Awake()
    {
        Initialise();
    }

    void Initialise()
    {
        targetColour = GetComponent<MenuButtonTargetColour>();
        targetScale = GetComponent<MenuButtonTargetScale>();
        initialised = true;
    }

    public void SetActive(bool zActive)
    {
        if (!initialised)
        {
            Initialise();
        }
        // Both effects receive the same flag, so the scale and colour response follow
        // availability.
        targetColour.SetButtonState(zActive);
        targetScale.SetButtonState(zActive);

        if (!zActive)
        {
            SetState(eState.INACTIVE);
        }
        else
        {
            SetState(eState.ACTIVE);
        }
    }

    protected override void OnButtonClick()
    {
        // Clicks while inactive raise no event and play no sound.
        if (state == eState.INACTIVE)
        {
            return;
        }

        // Listeners run before the sound is requested.
        onClickEvent.Trigger();
		
		// play a noise
        SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("playButton", string.Empty);
    }

    void SetState(eState zState)
    {
        state = zState;

        foreach (var comp in components)
        {
            comp.SetColour(state);

            // Without this, the colour effect could keep a colour that does not match the new
            // state.
            if (comp.widget == targetColour.Target)
            {
                targetColour.SetColour(comp.Colour(state));
            }
        }
    }
}
