/*
 * Works out profile progress. EvaluateCategoryProgress averages completion across a category's
 * achievements and turns the average into a rank. EvaluatePlayerPartnerLevel finds which level a
 * proportion falls into and how far through that level it lies.
 */
using System;
using System.Collections.Generic;

public class CategoryProgress
{
	public float rankProgress;
	
	public string rankLevel;

	public float overallProgress;
	
	public CategoryProgress(float zRankProgress, string zRankLevel, float zOverallProgress)
	{
		this.rankProgress = zRankProgress;
		this.rankLevel = zRankLevel;
		this.overallProgress = zOverallProgress;
	}
}

public class PlayerProfileHelper
{
	public static CategoryProgress EvaluateCategoryProgress(ePlayerAchievementCategory zCategory)
	{
		ProportionalLevelData[] levels = SingletonMonoBehaviour<DataLibrary>.Instance.GetPlayerPartnerLevelData().GetCategory(zCategory).Levels;
		
		AchievementData achievementData = SingletonMonoBehaviour<DataLibrary>.Instance.GetAchievementData();
		AchievementCategory achievementCategory = achievementData.GetAchievementCategory(zCategory);
		
		float totalAccruedCategoryProgress = 0f;
		foreach (AchievementDataEntry entry in achievementCategory.Achievements)
		{
            Achievement achievement = SingletonMonoBehaviour<AchievementManager>.Instance.GetAchievement(entry.AchievementId);
			// Only completed achievements add their CompletionRatio; incomplete ones add nothing.
			if (achievement.HasBeenCompleted)
			{           
                totalAccruedCategoryProgress += achievement.CompletionRatio;
			}
		}
		
		// Averages over every entry in the category; for example, two completed achievements with
		// a ratio of 1 out of five entries give 0.4.
		float overallProgress = totalAccruedCategoryProgress / achievementCategory.Achievements.Length;
        
        float levelProportion = 0;

		ProportionalLevelData levelData = EvaluatePlayerPartnerLevel(overallProgress, levels, ref levelProportion);
        string rankName = levelData.Rank;
		
		return new CategoryProgress(levelProportion, rankName, overallProgress);
	}

	/// <summary>
	/// Sorts a copy of the levels with ProportionalLevelData.Sort and returns the first one whose
	/// threshold is at or below the proportion. levelProportion is (proportion - threshold) /
	/// (previous threshold - threshold), where the first entry uses 1 as the previous threshold.
	/// For example, with thresholds visited 0.5 then 0.2 and a proportion of 0.35, the result is
	/// 0.15 / 0.3 = 0.5.
	/// </summary>
	public static ProportionalLevelData EvaluatePlayerPartnerLevel(float proportion, ProportionalLevelData[] levels, ref float levelProportion)
	{
		List<ProportionalLevelData> dataEntries = new List<ProportionalLevelData>();
		dataEntries.AddRange(levels);
		dataEntries.Sort(ProportionalLevelData.Sort);
        
		float prevThreshold = 1;
		foreach (ProportionalLevelData entry in dataEntries)
		{
			if (proportion >= entry.Threshold)
			{
				float diff = proportion - entry.Threshold;
				float lvlDiff = prevThreshold - entry.Threshold;
				
				levelProportion = diff / lvlDiff;
				
				// A matched threshold of 1 with a proportion of at least 1 reports a full bar and
				// replaces the division result.
				if (entry.Threshold == 1f && proportion >= 1f)
				{
					levelProportion = 1f;
				}
				
				return entry;
			}
			prevThreshold = entry.Threshold;
		}
        
		// Null is returned when the proportion is below every threshold; both callers read Rank
		// from the result straight away.
		return null;
	}
}
