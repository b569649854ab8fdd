using System;
using System.Xml.Serialization;

/// <summary>
/// The ranks of one achievement category.
/// </summary>
[Serializable]
public class PlayerPartnerLevelCategory
{
	[XmlAttribute("type")]
	public ePlayerAchievementCategory Category { get; set; }

	[XmlElement("level")]
	public ProportionalLevelData[] Levels { get; set; }
}
