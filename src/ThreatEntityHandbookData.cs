/*
 * Handbook entry tied to a threat type through its threatType attribute.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;


[System.Serializable]
public class ThreatEntityHandbookData : EntityHandbookData
{
	[XmlAttribute("threatType")]
	public eThreatType ThreatType { get; set; }
}
