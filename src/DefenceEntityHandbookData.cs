/*
 * Base handbook entry for defences, adding an assetName attribute and a link read from a child
 * element rather than an attribute.
 */
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;


[System.Serializable]
public class DefenceEntityHandbookData : EntityHandbookData
{
	[XmlAttribute("assetName")]
	public string AssetName { get; set; }

	[XmlElement("link")]
	public string Link { get; set; }
}
