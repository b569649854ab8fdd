/*
 * Plays the leave-category sound, then switches the target page container to newContext without
 * calling the base click handler.
 */
using UnityEngine;

public class PlayerProfileBackButton : ChangeContextButton
{
	protected override void OnButtonClick()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("leaveProfileCategory");
		targetPageContainer.SetContext(this.newContext);
	}
}
