/*
 * Location button on the map: it performs the normal context change, plays a sound, then tells the
 * info screen to open its configured location.
 */
using UnityEngine;

public class MapLocationButton : ChangeContextButton 
{
    [SerializeField]
    private eMapLocation location;

    [SerializeField]
    private MapLocationInfoScreen screen;

    protected override void OnButtonClick()
    {
        base.OnButtonClick();

        // play a noise
        SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("openLocationPage", string.Empty);

        // Runs after the base context change, so the info screen fills in once its page is the
        // current context.
        screen.OpenLocation(location);
    }
}
