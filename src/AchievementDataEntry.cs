/*
 * One achievement record read from XML attributes. AchievementCategory matches entries on Name and
 * on AchievementId, and when either repeats within a category the first in file order wins.
 */
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;


[System.Serializable]
public class AchievementDataEntry
{		
	[XmlAttribute("id")]
	public int AchievementId {get; set;}
	
	[XmlAttribute("name")]
	public string Name {get; set;}
	
	[XmlAttribute("description")]
	public string Description {get; set;}
	
	[XmlAttribute("function")]
	public string AchievementLogicFunction {get; set;}
	
	[XmlAttribute("spriteName")]
	public string SpriteName {get; set;}
}
