/*
 * Portal definitions and the user portal's extra data. PortalDefinitionData and its
 * UserPortalDefinitionData subclass come from the definitions XML, while UserPortalBalanceData
 * extends the balance entry with an upgrade type and cost read from a userPortal item.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;


[System.Serializable]
public class PortalDefinitionData
{	
	[XmlAttribute("type")]
	public ePortalType Type { get; set; }

	[XmlAttribute("name")]
	public string Name { get; set; }
}

[System.Serializable]
public class UserPortalBalanceData : PortalBalanceData
{
	[XmlAttribute("upgradeType")]
	public eUserPortalUpgradeType UpgradeType { get; set; }
	
	[XmlAttribute("upgradeCost")]
	public int UpgradeCost { get; set; }
}

[System.Serializable]
public class UserPortalDefinitionData : PortalDefinitionData
{
	[XmlAttribute("upgradeLabel")]
	public string UpgradeLabel { get; set; }
}
