/*
 * Base for all handbook entries, giving each one its handbook type from the type attribute.
 */
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;


[System.Serializable]
public class EntityHandbookData
{
	[XmlAttribute("type")]
	public eEntityHandbookType Type { get; set; }
}
