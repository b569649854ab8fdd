using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The results page's summary of a finished level: the star rating, one label per game statistic
/// stacked by a fixed offset, and the perfect marker. It keeps the level and its rating for the
/// share message.
/// </summary>
public class GameHudGameEndStatsDisplay : MonoBehaviour {
	[SerializeField]
	private UILabel resultPrefab;
	[SerializeField]
	private int resultOffset;

	[SerializeField]
	private UIWidget perfect;

	[SerializeField]
	private GameHudStarRatingDisplay starRating;

	private List<UILabel> results = new List<UILabel>();

	public eLevelResult levelResult;
	public int levelID;

	/// <summary>
	/// Expects Deactivate to have run since the last call; otherwise the new labels are appended
	/// below the old ones.
	/// </summary>
	public void Activate(GameSessionStatsWaveReport zReport)
	{
		levelResult = zReport.starRating;
		levelID = zReport.levelIndex;

		string eliminatedLabel = LocalisationManager.GetLocalisedString("THREATS_ELIMINATED");
		string preventedLabel = LocalisationManager.GetLocalisedString("THREATS_PREVENTED");
		string missedString = LocalisationManager.GetLocalisedString("THREATS_MISSED");
		string usersAllowedLabel = LocalisationManager.GetLocalisedString("LEGITIMATE_USERS_ALLOWED");

		if (zReport.threatsKilled > 0)
		{
			AddResult(eliminatedLabel, zReport.threatsKilled);
		}

		// The game report sums trashed threats over every wave, while its infected counts are the
		// last wave's only, so the prevented line goes by the sum.
		if (zReport.threatsTrashed > 0)
		{
			AddResult(preventedLabel, zReport.threatsTrashed);
		}

		// The missed line is always added, even when the count is zero.
		AddResult(missedString, zReport.timesHubInfected);

		if (zReport.goodUsersSeen > 0)
		{
			AddResult(usersAllowedLabel, zReport.goodUsersAllowed, zReport.goodUsersSeen);
		}

		perfect.gameObject.SetActive(zReport.perfect);

		starRating.DisplayStars(zReport.starRating);
	}

	public void Deactivate()
	{
		Clear();
		perfect.gameObject.SetActive(false);
		starRating.DeactivateStars();
	}

	private void AddResult(string label, int score, int outof = 0)
	{
		UILabel result = resultPrefab.gameObject.InstantiateClone<UILabel>(gameObject, true, true);
		String resultText = label + "    " + score;
		// Zero or less omits the "/total" part.
		if (outof > 0)
		{
			resultText += "/" + outof;
		}
		result.text = resultText;
		// The first label sits at 0 and the n-th at resultOffset times n.
		result.transform.localPosition = new Vector3(0, resultOffset * results.Count, 0);
		results.Add(result);
	}

	private void Clear()
	{
		foreach (UILabel result in results)
		{
			Destroy(result.gameObject);
		}
		results = new List<UILabel>();
	}
}
