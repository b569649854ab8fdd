/*
 * Shows an icon while the achievement manager has a queued event. On click, with nothing queued,
 * it opens the plain profile screen. Otherwise it opens its own page with a child page for the
 * head event's category, raises Clicked, and removes that category's events from the queue.
 */
using UnityEngine;

public class AchievementReminderIcon : OpenSharedPopup
{
	[SerializeField]
	private GameObject icon;

	private SafeEvent clicked = new SafeEvent();

	public IListenableEvent Clicked
	{
		get
		{
			return clicked;
		}
	}

	private void Update()
	{
		// Polled every frame, so the icon tracks queue changes from any source.
		AchievementEarnedEvent queuedEvent = SingletonMonoBehaviour<AchievementPopupManager>.Instance.QueuedEvent;
		if (queuedEvent == null)
		{
			icon.SetActive(false);
		}
		else
		{
			icon.SetActive(true);
		}
	}

	protected override void OnButtonClick()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("openProfileCategory", string.Empty, 1f);
		AchievementEarnedEvent queuedEvent = SingletonMonoBehaviour<AchievementPopupManager>.Instance.QueuedEvent;
		if (queuedEvent == null)
		{
			SingletonMonoBehaviour<SharedOverlay>.Instance.ShowPopup(eMenuPageIdentity.PROFILE_SCREEN);
		}
		else
		{
			ePlayerAchievementCategory category = SingletonMonoBehaviour<DataLibrary>.Instance.GetAchievementData().GetAchievementCategory(queuedEvent.AchievementId).Category;
			// The base click behaviour runs only when an event is queued; the empty case opens the
			// profile directly.
			base.OnButtonClick();
			UnityDebugLog.Log("Achievement icon clicked", this);
			eMenuPageIdentity identity = eMenuPageIdentity.NONE;
			switch (category)
			{
			case ePlayerAchievementCategory.CUSTOMER_SATISFACTION:
				identity = eMenuPageIdentity.PROFILE_SCREEN_CUSTOMER_SATISFACTION;
				break;
			case ePlayerAchievementCategory.SPECIALIZATION:
				identity = eMenuPageIdentity.PROFILE_SCREEN_SPECIALIZATION;
				break;
			case ePlayerAchievementCategory.EXPERIENCE:
				identity = eMenuPageIdentity.PROFILE_SCREEN_EXPERIENCE;
				break;
			}
			MenuPageIdentityCarrier carrier = new MenuPageIdentityCarrier();
			// pageIdentity is inherited from OpenSharedPopup; the child selects the category tab.
			carrier.identity = pageIdentity;
			carrier.child = new MenuPageIdentityCarrier();
			carrier.child.identity = identity;
			SingletonMonoBehaviour<SharedOverlay>.Instance.ShowPopupSubContext(carrier);
			clicked.Trigger();
			SingletonMonoBehaviour<AchievementPopupManager>.Instance.HandleAchievementCategoryViewed(category);
		}
	}
}
