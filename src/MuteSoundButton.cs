using UnityEngine;

/// <summary>
/// Listens for potential clicks on the 'mute sound' button - enables / disables sounds when clicked
/// </summary>
public class MuteSoundButton : MenuButton
{
#pragma warning disable 649
    [SerializeField]
    private UISprite muteSprite;
#pragma warning restore 649

    protected override void OnButtonClick()
    {
        SingletonMonoBehaviour<PlayerOptions>.Instance.ToggleMute();

        // The sprite is flipped on its current name rather than read from the option, and it
        // matches SetMuteSprite only while the two agree.
        if (muteSprite.spriteName == "icon_mute")
        {
            muteSprite.spriteName = "icon_unmute";
        }
        else
        {
            muteSprite.spriteName = "icon_mute";
        }
    }

    void Awake()
    {
        SetMuteSprite();
    }

    /// <summary>
    /// Set the correct button image for mute / unmute
    /// </summary>
    public void SetMuteSprite()
    {
        // When muted the sprite shows "icon_unmute", as the action a tap would perform.
        if (SingletonMonoBehaviour<PlayerOptions>.Instance.Mute)
        {
            muteSprite.spriteName = "icon_unmute";
        }
        else
        {
            muteSprite.spriteName = "icon_mute";
        }
    }
}
