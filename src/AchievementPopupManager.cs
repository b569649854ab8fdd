/*
 * Queues earned-achievement events and feeds them one at a time to the single registered
 * AchievementPopup. Each event has a ShowNow flag derived from the combined game and frontend HUD
 * states. Update activates the head only when it is flagged and the popup is idle, so an unflagged
 * head holds back everything behind it. Events for the achievement on screen or already queued are
 * dropped, viewing a category purges its events, and deleting the save clears the queue.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementEarnedEventAchievementIconPopupEvent
{
	public bool show;

	public ePlayerAchievementCategory category;
}

public class AchievementPopupManager : SingletonMonoBehaviour<AchievementPopupManager>
{
	private AchievementPopup popup;

	private Queue<AchievementEarnedEvent> eventQueue = new Queue<AchievementEarnedEvent>();

	private SafeEvent onTriggerPause = new SafeEvent();

	private SafeEvent<AchievementEarnedEvent> onPopupClicked = new SafeEvent<AchievementEarnedEvent>();

	private eScriptedHudVisiblityState gameHudState = eScriptedHudVisiblityState.FULL_HUD;

	private eScriptedHudVisiblityState frontendHudState = eScriptedHudVisiblityState.FULL_HUD;

	/// <summary>
	/// Next id the cheat tries; it persists between uses of the cheat.
	/// </summary>
	private int nextCheatAchievementId;

	/// <summary>
	/// Peeks at the head without removing it; null when the queue is empty.
	/// </summary>
	public AchievementEarnedEvent QueuedEvent
	{
		get
		{
			if (eventQueue.Count > 0)
			{
				return eventQueue.Peek();
			}
			return null;
		}
	}

	public bool IsInQueue(int zAchievmentId)
	{
		foreach (AchievementEarnedEvent item in eventQueue)
		{
			if (item.AchievementId == zAchievmentId)
			{
				return true;
			}
		}
		return false;
	}

	public bool IsCurrentPopup(int zAchievementId)
	{
		// Because an idle popup reports -1, asking about -1 returns true whenever nothing is
		// showing.
		return popup.CurrentAchievementId == zAchievementId;
	}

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

	private void Start()
	{
		SingletonMonoBehaviour<AchievementManager>.Instance.OnAchievementEarnedEvent.AddListener(HandleAchievementEarnedEvent);
		Options.OnDeleteSave.AddListener(HandleDeleteSave);
		StaticCheatObject.RegisterForCheat("Cheevo", CheatCheev, KeyCode.Alpha0);
	}

	/// <summary>
	/// Only the most recently registered popup is kept. A popup must have registered before any
	/// earned event arrives, because the handlers read popup without a null check.
	/// </summary>
	public void RegisterPopup(AchievementPopup zPopup)
	{
		popup = zPopup;
		popup.ForceState(AchievementPopup.eState.INACTIVE);
		popup.OnTriggerPause.AddListener(onTriggerPause.Trigger);
		popup.OnPopupClicked.AddListener(onPopupClicked.Trigger);
	}

	public void HandleScriptedToggleHudVisibilityEvent(ScriptedToggleHudVisibilityEvent zEvent)
	{
		gameHudState = zEvent.newState;
		UpdateShowState();
	}

	public void HandleScriptedFrontendDialogEvent(ScriptedDialogueEvent zEvent)
	{
		// The dialogue event's contents are ignored; any frontend dialogue hides popups.
		frontendHudState = eScriptedHudVisiblityState.NO_HUD;
		UpdateShowState();
	}

	public void HandleFrontendCloseDialogEvent()
	{
		frontendHudState = eScriptedHudVisiblityState.FULL_HUD;
		UpdateShowState();
	}

	public void SwitchToGame()
	{
		// Unlike the handlers above, this does not call UpdateShowState, so queued ShowNow flags
		// keep their old values until the next re-evaluation.
		frontendHudState = eScriptedHudVisiblityState.FULL_HUD;
	}

	public void SwitchToFrontend()
	{
		gameHudState = eScriptedHudVisiblityState.FULL_HUD;
	}

	private void HandleDeleteSave()
	{
		eventQueue.Clear();
	}

	public void HandleAchievementEarnedEvent(AchievementEarnedEvent zEvent)
	{
		// Skips an achievement that is already on screen or already waiting, so each id is queued
		// at most once.
		if (popup.CurrentAchievementId == zEvent.AchievementId)
		{
			return;
		}
		foreach (AchievementEarnedEvent item in eventQueue)
		{
			if (item.AchievementId == zEvent.AchievementId)
			{
				return;
			}
		}
		// ShowNow is fixed at enqueue time; later HUD changes reach it only through
		// UpdateShowState or the icon button.
		if (!ShouldShow())
		{
			zEvent.ShowNow = false;
		}
		else
		{
			zEvent.ShowNow = true;
		}
		eventQueue.Enqueue(zEvent);
	}

	public void HandleAchievementIconButtonPressed()
	{
		// Pressing the icon releases every queued event regardless of HUD state.
		foreach (AchievementEarnedEvent item in eventQueue)
		{
			item.ShowNow = true;
		}
	}

	/// <summary>
	/// Returns false if either state is NO_HUD or PAUSE_ONLY_HUD. For example, game FULL_HUD with
	/// frontend NO_HUD gives false; both FULL_HUD gives true.
	/// </summary>
	private bool ShouldShow()
	{
		bool show = true;
		switch (gameHudState)
		{
		case eScriptedHudVisiblityState.FULL_HUD:
			break;
		case eScriptedHudVisiblityState.NO_HUD:
		case eScriptedHudVisiblityState.PAUSE_ONLY_HUD:
			show = false;
			break;
		}
		switch (frontendHudState)
		{
		case eScriptedHudVisiblityState.FULL_HUD:
			show &= true;
			break;
		case eScriptedHudVisiblityState.NO_HUD:
		case eScriptedHudVisiblityState.PAUSE_ONLY_HUD:
			show = false;
			break;
		}
		return show;
	}

	private void UpdateShowState()
	{
		bool show = ShouldShow();
		if (!show)
		{
			// Hides the popup at once without animation; the event it was showing is not put back
			// in the queue.
			popup.ForceState(AchievementPopup.eState.INACTIVE);
		}
		foreach (AchievementEarnedEvent item in eventQueue)
		{
			item.ShowNow = show;
		}
	}

	private void Update()
	{
		// Releases at most one event per frame, in first-in, first-out order.
		if (eventQueue.Count <= 0 || !eventQueue.Peek().ShowNow || !popup.Available)
		{
			return;
		}
		popup.Activate(eventQueue.Dequeue());
	}

	public void HandleAchievementCategoryViewed(ePlayerAchievementCategory zCategory)
	{
		AchievementData achievementData = SingletonMonoBehaviour<DataLibrary>.Instance.GetAchievementData();
		// Rebuilds the queue in its original order, keeping only events whose category differs.
		Queue<AchievementEarnedEvent> queue = new Queue<AchievementEarnedEvent>();
		foreach (AchievementEarnedEvent item in eventQueue)
		{
			ePlayerAchievementCategory category = achievementData.GetAchievementCategory(item.AchievementId).Category;
			if (category != zCategory)
			{
				queue.Enqueue(item);
			}
		}
		eventQueue = queue;
	}

	private void CheatCheev()
	{
		// Scans ids upward, wrapping from past 120 back to 0, until AchievementManager reports an
		// id exists. For example, starting at 5 with 5 missing and 6 present fires 6 and leaves 7
		// for next time. The id goes through the normal handler, so duplicates are still skipped.
		while (!SingletonMonoBehaviour<AchievementManager>.Instance.AchievementExists(nextCheatAchievementId))
		{
			nextCheatAchievementId++;
			if (nextCheatAchievementId > 120)
			{
				nextCheatAchievementId = 0;
			}
		}
		HandleAchievementEarnedEvent(new AchievementEarnedEvent(nextCheatAchievementId));
		nextCheatAchievementId++;
	}
}
