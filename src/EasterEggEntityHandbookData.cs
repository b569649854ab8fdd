/*
 * Handbook entry for an easter egg: the index, the name (read from the unusedName attribute) and
 * the description come from attributes, and each extraInfo child element adds one
 * EasterEggDataEntry.
 */
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;


[System.Serializable]
public class EasterEggEntityHandbookData : EntityHandbookData
{
	[XmlAttribute("easterEggIndex")]
	public int EasterEggIndex
	{
		get;
		set;
	}

	[XmlAttribute("unusedName")]
	public string Name
	{
		get;
		set;
	}

    [XmlAttribute("description")]
    public string Description
    {
        get;
        set;
    }

	[XmlElement("extraInfo")]
	public EasterEggDataEntry[] ExtraInfo
	{
		get;
		set;
	}
}
