/*
 * Root of a handbook XML file that sorts entries into typed arrays by element name, so a threat
 * element becomes ThreatEntityHandbookData, a traffic element TrafficEntityHandbookData and so on.
 * The elements sit directly under the root with no wrapper, and DataLibrary keys one such asset
 * per handbook type.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;


[System.Serializable]
[XmlRoot("handbook")]
public class HandbookData
{
	[XmlElement("threat")]
	public ThreatEntityHandbookData[] Threats { get; set; }

	[XmlElement("towerDefence")]
	public DefenceEntityTowerHandbookData[] TowerDefences { get; set; }

	[XmlElement("towerUpgradeDefence")]
	public DefenceEntityTowerUpgradeHandbookData[] TowerUpgradeDefences { get; set; }

	[XmlElement("userPortalUpgradeDefence")]
	public DefenceEntityUserPortalUpgradeHandbookData[] UserPortalUpgradeDefences { get; set; }
	
	[XmlElement("character")]
	public CharacterEntityHandbookData[] Characters { get; set; }
	
	[XmlElement("traffic")]
	public TrafficEntityHandbookData[] Traffics { get; set; }
	
	[XmlElement("easterEgg")]
	public EasterEggEntityHandbookData[] EasterEggs { get; set; }
}
