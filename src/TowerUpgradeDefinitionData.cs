/*
 * Label for one tower upgrade type, looked up by DefinitionData.GetTowerUpgradeData.
 */
using System.Xml;
using System.Xml.Serialization;


public class TowerUpgradeDefinitionData
{		
	[XmlAttribute("type")]
	public eTowerUpgradeType Type { get; set; }

	[XmlAttribute("label")]
	public string Label { get; set; }
}
