/*
 * Runs the base click handling, then hides the linked popup instantly with no exit animation.
 */
using UnityEngine;

public class AchievementPopupCloseButton : GenericEventButton
{
	[SerializeField]
	private AchievementPopup achievementPopup;

	protected override void OnButtonClick()
	{
		base.OnButtonClick();
		achievementPopup.ForceState(AchievementPopup.eState.INACTIVE);
	}
}
