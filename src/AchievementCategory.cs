/*
 * Holds one category element of the achievement XML and finds an entry in it by name or by id,
 * scanning in file order and returning the first match. The id lookup returns null without
 * logging, so AchievementData can try each category in turn.
 */
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;


[System.Serializable]
public class AchievementCategory
{	
	[XmlAttribute("type")]
	public ePlayerAchievementCategory Category;	
	
	[XmlElement("achievement")]
	public AchievementDataEntry[] Achievements{get; set;}
	
	/// <summary>
	/// The name test uses string ==, which is ordinal and case-sensitive, and a miss is logged
	/// together with the category before null is returned.
	/// </summary>
	public AchievementDataEntry GetAchievement(string zName)
	{
		foreach(AchievementDataEntry achievement in Achievements)
		{
			if(achievement.Name == zName)
			{
				return achievement;
			}
		}
		
		Debug.LogError("No achievement of name found: " + zName + ", " + Category);
		return null;
	}	
	
	public AchievementDataEntry GetAchievement(int zId)
	{
		foreach(AchievementDataEntry achievement in Achievements)
		{
			if(achievement.AchievementId == zId)
			{
				return achievement;
			}
		}
		
		return null;
	}
}
