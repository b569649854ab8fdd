/*
 * Per-threat balance values, all read from attributes.
 */
using System.Xml;
using System.Xml.Serialization;

[System.Serializable]
public class ThreatBalanceData
{
	private eThreatType threatType = default(eThreatType);

	[XmlAttribute("type")]
	public eThreatType ThreatType { get { return this.threatType; } set { this.threatType = value; } }
	
	[XmlAttribute("health")]
	public float Health { get; set; }
	
	[XmlAttribute("speed")]
	public float Speed { get; set; }
	
	[XmlAttribute("infectionStrength")]
	public float InfectionStrength { get; set; }

	/// <summary>
	/// Marked obsolete without error, so direct use in code gets a warning while the XML serializer
	/// can still call this public parameterless constructor.
	/// </summary>
	[System.ObsoleteAttribute("For Xml Serialization only!", false)]
	public ThreatBalanceData()
	{
	}
}
