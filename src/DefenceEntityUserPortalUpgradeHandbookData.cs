/*
 * Defence handbook entry tied to a user portal upgrade type through its userPortalUpgradeType
 * attribute.
 */
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;


[System.Serializable]
public class DefenceEntityUserPortalUpgradeHandbookData : DefenceEntityHandbookData
{
	[XmlAttribute("userPortalUpgradeType")]
	public eUserPortalUpgradeType UserPortalUpgradeType { get; set; }
}
