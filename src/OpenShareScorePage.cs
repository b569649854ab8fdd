/*
 * A context-change button that plays the location-page sound after the base click handling runs.
 */
using UnityEngine;

public class OpenShareScorePage : ChangeContextButton
{
    protected override void OnButtonClick()
    {
        base.OnButtonClick();

        SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("openLocationPage");
    }
}
