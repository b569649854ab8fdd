/*
 * Shows one earned achievement as a clickable popup that slides in, stays for showDuration, then
 * slides out. Update drives a state machine from INACTIVE through APPEARING, ACTIVE and
 * DISAPPEARING back to INACTIVE. stateTimer counts time within the current state, and
 * SetTransition receives 0–1 progress for subclasses to animate. In Awake the popup registers with
 * the AchievementPopupManager singleton, which calls Activate with queued events. A click opens
 * the profile screen at the achievement's category and raises click and pause events that the
 * manager relays.
 */
using UnityEngine;

public class AchievementPopup : MenuButton
{
	public enum eState
	{
		INACTIVE = 0,
		APPEARING = 1,
		ACTIVE = 2,
		DISAPPEARING = 3,
	}

	[SerializeField]
	private UILabel achievementNameLabel;

	[SerializeField]
	private UISprite achievementImage;

	[SerializeField]
	private float showDuration;

	[SerializeField]
	private float transitionTime;

	[SerializeField]
	private Color customerSatisfactionIconColor;

	[SerializeField]
	private Color experienceIconColor;

	[SerializeField]
	private Color specialisationIconColor;

	/// <summary>
	/// Protected so a subclass's SetTransition can tell whether progress means moving in or moving
	/// out.
	/// </summary>
	protected eState state;

	/// <summary>
	/// Seconds spent in the current state. Every state change resets it, except the mirrored value
	/// set when an appearing popup is cancelled.
	/// </summary>
	private float stateTimer;

	private int achievementId;

	private ePlayerAchievementCategory achievementCategory;

	private SafeEvent onTriggerPause = new SafeEvent();

	private SafeEvent<AchievementEarnedEvent> onPopupClicked = new SafeEvent<AchievementEarnedEvent>();

	public IListenableEvent OnTriggerPause
	{
		get
		{
			return onTriggerPause;
		}
	}

	public IListenableEvent<AchievementEarnedEvent> OnPopupClicked
	{
		get
		{
			return onPopupClicked;
		}
	}

	public bool Available
	{
		get
		{
			return state == eState.INACTIVE;
		}
	}

	/// <summary>
	/// Returns -1 while idle, so the manager's duplicate checks against an idle popup only match
	/// -1.
	/// </summary>
	public int CurrentAchievementId
	{
		get
		{
			if (Available)
			{
				return -1;
			}
			return achievementId;
		}
	}

	private void Awake()
	{
		// Registration comes first; ForceState then deactivates the GameObject, so Update stops
		// until Activate calls On.
		RegisterSelf();
		ForceState(eState.INACTIVE);
	}

	private void RegisterSelf()
	{
		SingletonMonoBehaviour<AchievementPopupManager>.Instance.RegisterPopup(this);
	}

	public void Activate(AchievementEarnedEvent zEvent)
	{
		// The timer is reset before entering APPEARING so the slide-in starts from progress 0.
		stateTimer = 0f;
		SetData(zEvent);
		state = eState.APPEARING;
		SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("achievementPopupAppear", string.Empty, 1f);
		On();
	}

	public void Deactivate()
	{
		switch (state)
		{
		case eState.APPEARING:
			// Cancelling mid-appear mirrors the elapsed time. With transitionTime 0.5 and
			// stateTimer 0.2, disappearing starts at 0.3 (progress 0.6). With a linear curve, that
			// is the position appearing had at 0.4, so the popup reverses without jumping.
			stateTimer = transitionTime - stateTimer;
			state = eState.DISAPPEARING;
			break;
		case eState.ACTIVE:
			stateTimer = 0f;
			state = eState.DISAPPEARING;
			break;
		// INACTIVE and DISAPPEARING end up here and hide at once. Update's DISAPPEARING branch
		// relies on this to finish by setting INACTIVE before calling Deactivate.
		default:
			Off();
			break;
		}
	}

	public void ForceState(eState zState)
	{
		stateTimer = 0f;
		state = zState;
		// Any forced state hides the object without animation; SetTransition(1) then places it for
		// that state.
		base.gameObject.SetActive(false);
		SetTransition(1f);
	}

	private void SetData(AchievementEarnedEvent zEvent)
	{
		achievementId = zEvent.AchievementId;
		AchievementData achievementData = SingletonMonoBehaviour<DataLibrary>.Instance.GetAchievementData();
		AchievementDataEntry achievement = achievementData.GetAchievement(achievementId);
		achievementCategory = achievementData.GetAchievementCategory(achievementId).Category;
		achievementNameLabel.text = achievement.Name;
		achievementImage.spriteName = achievement.SpriteName;
		// A category not listed keeps the colour from the previous achievement.
		switch (achievementCategory)
		{
		case ePlayerAchievementCategory.EXPERIENCE:
			achievementImage.color = experienceIconColor;
			break;
		case ePlayerAchievementCategory.CUSTOMER_SATISFACTION:
			achievementImage.color = customerSatisfactionIconColor;
			break;
		case ePlayerAchievementCategory.SPECIALIZATION:
			achievementImage.color = specialisationIconColor;
			break;
		}
	}

	private void Update()
	{
		// The timer advances even while inactive, which is why the INACTIVE branch keeps zeroing
		// it.
		stateTimer += Time.deltaTime;
		switch (state)
		{
		case eState.APPEARING:
			if (stateTimer > transitionTime)
			{
				stateTimer = 0f;
				state = eState.ACTIVE;
			}
			else
			{
				// With transitionTime 0.5 and stateTimer 0.25, the subclass receives progress 0.5.
				SetTransition(stateTimer / transitionTime);
			}
			break;
		case eState.ACTIVE:
			if (stateTimer > showDuration)
			{
				// From ACTIVE, Deactivate zeroes the timer and starts DISAPPEARING; the exit sound
				// plays once because the state has changed by the next frame.
				Deactivate();
				SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("achievementPopupDisappear", string.Empty, 1f);
			}
			break;
		case eState.DISAPPEARING:
			if (stateTimer > transitionTime)
			{
				stateTimer = 0f;
				state = eState.INACTIVE;
				Deactivate();
			}
			else
			{
				SetTransition(stateTimer / transitionTime);
			}
			break;
		case eState.INACTIVE:
			stateTimer = 0f;
			break;
		}
	}

	protected override void OnButtonClick()
	{
		// Stays NONE for a category not in the switch below.
		eMenuPageIdentity identity = eMenuPageIdentity.NONE;
		switch (achievementCategory)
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
		// Builds a two-level page request: the outer page is PROFILE_SCREEN, and the child selects
		// the category tab and carries the achievement id for that page to use.
		MenuPageIdentityCarrier profileCarrier = new MenuPageIdentityCarrier();
		profileCarrier.identity = eMenuPageIdentity.PROFILE_SCREEN;
		AchievementMenuPageIdentityCarrier achievementMenuPageIdentityCarrier = new AchievementMenuPageIdentityCarrier();
		achievementMenuPageIdentityCarrier.achievementId = achievementId;
		profileCarrier.child = achievementMenuPageIdentityCarrier;
		// The identity is set through the base-typed child reference, on the same
		// AchievementMenuPageIdentityCarrier object created above.
		profileCarrier.child.identity = identity;
		SingletonMonoBehaviour<SharedOverlay>.Instance.ShowPopupSubContext(profileCarrier);
		onPopupClicked.Trigger(new AchievementEarnedEvent(achievementId));
		onTriggerPause.Trigger();
		Analytics.ReportPopupClicked("AchievementPopup");
		// Drops every queued event of this category, since the player is now viewing it, and then
		// starts this popup's exit.
		SingletonMonoBehaviour<AchievementPopupManager>.Instance.HandleAchievementCategoryViewed(achievementCategory);
		Deactivate();
	}

	private void On()
	{
		base.gameObject.SetActive(true);
	}

	private void Off()
	{
		base.gameObject.SetActive(false);
		state = eState.INACTIVE;
		SetTransition(0f);
	}

	/// <summary>
	/// Hook for animation with prop as 0–1 progress. The base does nothing, so a plain
	/// AchievementPopup only appears and disappears.
	/// </summary>
	protected virtual void SetTransition(float prop)
	{
	}
}
