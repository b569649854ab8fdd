using UnityEngine;
using System.Xml;
using System.Xml.Serialization;


/// <summary>
/// Root of one handbook file. Each element name is routed to its own typed array.
/// </summary>
[System.Serializable]
[XmlRoot("handbook")]
public class HandbookData
{
	[XmlElement("threat")]
	public ThreatEntityHandbookData[] Threats { get; private set; }

	[XmlElement("towerDefence")]
	public DefenceEntityTowerHandbookData[] TowerDefences { get; private set; }

	[XmlElement("towerUpgradeDefence")]
	public DefenceEntityTowerUpgradeHandbookData[] TowerUpgradeDefences { get; private set; }

	[XmlElement("userPortalUpgradeDefence")]
	public DefenceEntityUserPortalUpgradeHandbookData[] UserPortalUpgradeDefences { get; private set; }
	
	[XmlElement("character")]
	public CharacterEntityHandbookData[] Characters { get; private set; }
	
	[XmlElement("traffic")]
	public TrafficEntityHandbookData[] Traffics { get; private set; }
	
	/// <summary>
	/// An array whose element never appears in the file stays null, not empty.
	/// </summary>
	[XmlElement("easterEgg")]
	public EasterEggEntityHandbookData[] EasterEggs { get; private set; }
}
