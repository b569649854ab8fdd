/*
 * Base balance entry for a portal, which BalanceData.GetPortal finds by its type.
 */
using System.Xml;
using System.Xml.Serialization;


[System.Serializable]
public class PortalBalanceData
{	
	[XmlAttribute("type")]
	public ePortalType Type { get; set; }
}
