using System;
using UnityEngine;

/// <summary>
/// One achievement: its id, the logic function that measures it, and the last measured progress.
/// It counts as completed once its ratio reaches 1. Only the ratio is saved; the counter and its
/// total are refreshed by each poll.
/// </summary>
public class Achievement
{
	public int AchievementId
	{
		get{ return achievementId; }
	}

	/// <summary>
	/// Between 0 and 1. Set directly when a saved ratio is restored.
	/// </summary>
	public float CompletionRatio
	{
		get{ return completionRatio; }
		set{ completionRatio = value; }
	}

	public bool HasBeenCompleted
	{
		get{ return completionRatio >= 1f; }
	}

	// the counted progress and its total from the last poll, shown on the profile screen
	public int progressCounter;
	public int completionNum;

	private int achievementId;
	private float completionRatio;
	private Func<AchievementProgress> logicFunction;
	private bool forced;

	public Achievement( int zAchievementId, Func<AchievementProgress> zLogicFunction )
	{
		achievementId = zAchievementId;
		logicFunction = zLogicFunction;
	}

	/// <summary>
	/// Polls the logic function. Ratios above 1 (e.g. 60 of 50 towers) are held at 1, so a
	/// completed achievement always counts as exactly 1.
	/// </summary>
	public void UpdateCompletion()
	{
		AchievementProgress progress = logicFunction();

		completionRatio = forced ? 1f : Mathf.Clamp01( progress.completionRatio );
		progressCounter = progress.progressCounter;
		completionNum = progress.completionNum;
	}

	/// <summary>
	/// The next poll completes the achievement, whatever its logic measures.
	/// </summary>
	public void ForceCompletion()
	{
		forced = true;
	}
}
