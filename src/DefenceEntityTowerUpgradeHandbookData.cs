/*
 * Defence handbook entry tied to a tower upgrade type through its towerUpgradeType attribute.
 */
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;


[System.Serializable]
public class DefenceEntityTowerUpgradeHandbookData : DefenceEntityHandbookData
{
	[XmlAttribute("towerUpgradeType")]
	public eTowerUpgradeType TowerUpgradeType { get; set; }
}
