/*
 * Root of the achievements XML, where each category element becomes an AchievementCategory.
 * Lookups either pick a category by its enum value or search every category for an id. The id
 * searches rely on the category's id lookup returning null silently, so a miss is logged only
 * once, here, after all categories have been tried.
 */
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;


[System.Serializable]
[XmlRoot("achievements")]
public class AchievementData
{	
	//root
	[XmlElement("category")]
	public AchievementCategory[] Categories{get; set;}
	
	/// <summary>
	/// zCategory must be present, because the category found is used directly; a missing name is
	/// logged by the category itself.
	/// </summary>
	public AchievementDataEntry GetAchievement(ePlayerAchievementCategory zCategory, string zName)
	{
		AchievementCategory category = GetAchievementCategory(zCategory);
		
		return category.GetAchievement(zName);
	}	
	
	public AchievementDataEntry GetAchievement(int zAchievementId)
	{
		foreach(AchievementCategory category in Categories)
		{
			AchievementDataEntry foundAchievement = category.GetAchievement(zAchievementId);
			
			if(foundAchievement != null)
			{
				return foundAchievement;
			}
		}
		
		Debug.LogError("No Achievemnet of id found: " + zAchievementId);
		
		return null;
	}
	
	public AchievementCategory GetAchievementCategory(ePlayerAchievementCategory zCategory)
	{
		foreach(AchievementCategory category in Categories)
		{
			if(category.Category == zCategory)
			{
				return category;
			}
		}
		
		Debug.LogError("No achievement category: " + zCategory);
		
		return null;
	}
	
	/// <summary>
	/// Runs the same scan as GetAchievement(int) but returns the category that owns the id rather
	/// than the entry.
	/// </summary>
	public AchievementCategory GetAchievementCategory(int zAchievementId)
	{
		foreach(AchievementCategory category in Categories)
		{
			AchievementDataEntry achievement = category.GetAchievement(zAchievementId);

			if(achievement != null)
			{
				return category;
			}
		}
		
		Debug.LogError("Achievement id " + zAchievementId + " not found in any category");
		
		return null;
	}
}
