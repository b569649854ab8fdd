using System.Xml;
using System.Xml.Serialization;
using UnityEngine;


/// <summary>
/// Read-only after deserialisation. The XML attributes are the only source of these values.
/// </summary>
[System.Serializable]
public class AchievementDataEntry
{		
	[XmlAttribute("id")]
	public int AchievementId {get; private set;}
	
	[XmlAttribute("name")]
	public string Name {get; private set;}
	
	[XmlAttribute("description")]
	public string Description {get; private set;}
	
	[XmlAttribute("function")]
	public string AchievementLogicFunction {get; private set;}
	
	[XmlAttribute("spriteName")]
	public string SpriteName {get; private set;}
}
