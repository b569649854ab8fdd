/*
 * Plays the "backgroundTouch" one-shot sound when pressed and does nothing else.
 */
using UnityEngine;

public class PlayerProfileAchievementTouch : MenuButton
{
	protected override void OnButtonPress()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("backgroundTouch");
	}
}
