/*
 * Defence handbook entry tied to a tower type through its towerType attribute.
 */
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;


[System.Serializable]
public class DefenceEntityTowerHandbookData : DefenceEntityHandbookData
{
	[XmlAttribute("towerType")]
	public eTowerType TowerType { get; set; }
}
