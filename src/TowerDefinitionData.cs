/*
 * Static description of one tower type: its menu name and position, its socket type and its reload
 * animation length, found by type through DefinitionData.GetTower.
 */
using System.Xml;
using System.Xml.Serialization;


[System.Serializable]
public class TowerDefinitionData
{		
	[XmlAttribute("type")]
	public eTowerType Type { get; set; }

	[XmlAttribute("menuName")]
	public string MenuName { get; set; }

	[XmlAttribute("socketType")]
	public eTowerSocketType SocketType { get; set; }
	
	[XmlAttribute("menuPosition")]
	public eGameContextMenuButtonPosition MenuPosition { get; set; }

	[XmlAttribute("reloadAnimationLength")]
	public float ReloadAnimationLength { get; set; }
}
