/*
 * One extraInfo element of an easter egg handbook entry, carrying only its id attribute.
 */
using System.Xml;
using System.Xml.Serialization;

[System.Serializable]
public class EasterEggDataEntry
{
	[XmlAttribute("id")]
	public int InfoId { get; set; }
}
