using System;
using System.Xml.Serialization;

/// <summary>
/// One rank: reached once the progress proportion (0 to 1) is at or above Threshold.
/// </summary>
[Serializable]
public class ProportionalLevelData
{
	#region Public Interface
	[XmlAttribute("threshold")]
	public float Threshold { get; set; }

	[XmlAttribute("rank")]
	public string Rank { get; set; }

	[XmlAttribute("rankNum")]
	public int RankNum { get; set; }

	/// <summary>
	/// Orders by descending Threshold, the order PlayerProfileHelper walks the ranks in.
	/// </summary>
	public static int Sort(ProportionalLevelData zA, ProportionalLevelData zB)
	{
		return zB.Threshold.CompareTo(zA.Threshold);
	}
	#endregion
}
