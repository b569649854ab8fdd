/*
 * Static description of one hub type: its name, its label and its hub upgrade type, which is the
 * key that BalanceData.GetHubUpgrade takes.
 */
using System.Xml;
using System.Xml.Serialization;


[System.Serializable]
public class HubDefinitionData
{	
	[XmlAttribute("type")]
	public eHubType Type { get; set; }

	[XmlAttribute("name")]
	public string Name { get; set; }

	[XmlAttribute("upgrade")]
	public eHubUpgradeType Upgrade { get; set; }

	[XmlAttribute("label")]
	public string Label { get; set; }
}
