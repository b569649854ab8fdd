/*
 * Menu button whose click only plays the can't-afford sound effect.
 */
using UnityEngine;

public class CantAffordButton : MenuButton
{
	protected override void OnButtonClick()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot( "cantAffordButton", string.Empty, 1f );
	}
}
