/*
 * Handbook entry tied to a traffic type through its trafficType attribute.
 */
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;


[System.Serializable]
public class TrafficEntityHandbookData : EntityHandbookData
{
	[XmlAttribute("trafficType")]
	public eTrafficType TrafficType { get; set; }
}
