/*
 * Shows a timed end-of-wave summary. Activate reads a wave report and fills the panel with one
 * cloned label per statistic, stacking them by a fixed offset and sizing the panel to fit.
 * UpdateTime then counts up while the panel is shown. Once the display time has passed, it raises
 * OnContinue and hides the panel. The cloned labels are kept in a list so that Deactivate can
 * remove them before the next report.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameHudWaveEndStatsDisplay : MonoBehaviour {
	[SerializeField]
	private UILabel resultPrefab;
	[SerializeField]
	private int resultOffset;

	[SerializeField]
	private UIWidget perfect;

	private UIWidget widgetContainer;
	/// <summary>
	/// Grandparent object of this component. Activate and Deactivate show and hide this whole
	/// object, not just this widget.
	/// </summary>
	private GameObject container;

	/// <summary>
	/// Labels created for the current report. Their count decides where the next label goes and how
	/// tall the panel is.
	/// </summary>
	private List<UILabel>results = new List<UILabel>();

	private float timer;

	public GameSessionStatsWaveReport report;

	private SafeEvent onContinue = new SafeEvent();

	public IListenableEvent OnContinue
	{
		get 
		{
			return onContinue;
		}
	}

	void Awake()
	{
		// Assumes this object has a parent and a grandparent; Awake fails without both.
		container = transform.parent.parent.gameObject;
		widgetContainer = GetComponent<UIWidget> ();
		Clear ();
	}

	/// <summary>
	/// Adds labels without clearing first, so labels from a previous report are removed only by
	/// Deactivate or by Awake.
	/// </summary>
	public void Activate(GameSessionStatsWaveReport zReport)
	{
		report = zReport;
		container.SetActive (true);
		timer = 0f;

		string eliminatedLabel = LocalisationManager.GetLocalisedString("THREATS_ELIMINATED");
		string preventedLabel = LocalisationManager.GetLocalisedString("THREATS_PREVENTED");
		string missedString = LocalisationManager.GetLocalisedString("THREATS_MISSED");
		string usersAllowedLabel = LocalisationManager.GetLocalisedString("LEGITIMATE_USERS_ALLOWED");

		// Threats are reported as eliminated only when at least one was killed.
		if (zReport.threatsKilled > 0) 
		{
			AddResult(eliminatedLabel, zReport.threatsKilled);
		}

		// The prevented line appears if any of the three infection counts is positive and its
		// matching feature is available. The value shown is threatsTrashed, not the infection
		// counts.
		bool showPrevented = false;
		if (zReport.infectedWebs > 0 && zReport.WSAAvailable)
		{
			showPrevented = true;
		}
		if (zReport.infectedEmails > 0 && zReport.ESAAvailable)
		{
			showPrevented = true;
		}
		if (zReport.infectedUsers > 0 && zReport.ISEAvailable)
		{
			showPrevented = true;
		}

		if (showPrevented) 
		{
			AddResult(preventedLabel, zReport.threatsTrashed);
		}

		// The missed line is always added, even when the count is zero.
		AddResult (missedString, zReport.timesHubInfected);

		// Shown as a fraction, for example 7 of 10 users allowed gives the text ending "7/10".
		if (zReport.ISEAvailable && zReport.goodUsersSeen > 0) 
		{
			AddResult(usersAllowedLabel, zReport.goodUsersAllowed, zReport.goodUsersSeen);
		}

		// Height uses the final count, for example an offset of -40 with 3 labels gives -120,
		// which Abs turns into a height of 120.
		int containerHeight = Height (results.Count);
		widgetContainer.height = Mathf.Abs (containerHeight);

		perfect.gameObject.SetActive(zReport.perfect);
	}

	public void UpdateTime (float deltaTime)
	{
		// Time accumulates only while the panel is shown. Deactivate hides it, so no further
		// Continue calls follow the first.
		if (container.activeSelf == false)
		{
			return;
		}

		timer += deltaTime;
		if (timer > GameConstants.WAVE_RESULT_DISPLAY_TIME) 
		{
			Continue();
		}
	}

	public void Deactivate()
	{
		Clear();
		container.SetActive (false);
	}

	/// <summary>
	/// The line's index is read before the label is added, so with an offset of 40 the first label
	/// sits at 0, the second at 40, and so on. When outof is zero or negative, the fraction part is
	/// left out.
	/// </summary>
	private void AddResult(string label, int score, int outof = 0)
	{
		UILabel result = NewResult ();
		String resultText = label + "    " + score;
		if(outof > 0)
		{
			resultText += "/" + outof;
		}
		result.text = resultText;
		int nextSlotHeight = Height (results.Count);
		results.Add (result);
		result.transform.localPosition = new Vector3 (0, nextSlotHeight, 0);
	}

	private void Continue()
	{
		// Listeners are notified before Deactivate clears the labels and hides the panel.
		onContinue.Trigger();
		Deactivate ();
	}

	private UILabel NewResult()
	{
		return resultPrefab.gameObject.InstantiateClone<UILabel> (gameObject, true, true);
	}

	private int Height(int index)
	{
		return resultOffset * index;
	}

	private void Clear()
	{
		foreach(UILabel result in results)
		{
			Destroy(result);
		}
		results = new List<UILabel>();
	}
}
