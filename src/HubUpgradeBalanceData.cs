/*
 * Balance entry giving the cost of one hub upgrade type, which BalanceData.GetHubUpgrade finds by
 * Type.
 */
using System.Xml;
using System.Xml.Serialization;


[System.Serializable]
public class HubUpgradeBalanceData
{	
	[XmlAttribute("type")]
	public eHubUpgradeType Type { get; set; }

	[XmlAttribute("cost")]
	public float Cost { get; set; }
}
