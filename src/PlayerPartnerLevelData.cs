using System;
using System.Xml.Serialization;

/// <summary>
/// Root "playerPartnerLevels" element: the overall partner ranks and, per achievement category,
/// the ranks of that category.
/// </summary>
[Serializable]
[XmlRoot("playerPartnerLevels")]
public class PlayerPartnerLevelData
{
	[XmlArray("partnerLevels")]
	[XmlArrayItem("level")]
	public ProportionalLevelData[] PartnerLevels { get; set; }

	[XmlElement("category")]
	public PlayerPartnerLevelCategory[] Categories { get; set; }

	/// <summary>
	/// Null when no category of that type is listed.
	/// </summary>
	public PlayerPartnerLevelCategory GetCategory(ePlayerAchievementCategory zCategory)
	{
		foreach (PlayerPartnerLevelCategory category in Categories)
		{
			if (category.Category == zCategory)
			{
				return category;
			}
		}

		return null;
	}
}
