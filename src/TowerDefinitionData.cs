using System.Xml;
using System.Xml.Serialization;


/// <summary>
/// Menu and socket layout for each tower type.
/// </summary>
[System.Serializable]
public class TowerDefinitionData
{		
	[XmlAttribute("type")]
	public eTowerType Type { get; private set; }

	[XmlAttribute("menuName")]
	public string MenuName { get; private set; }

	[XmlAttribute("socketType")]
	public eTowerSocketType SocketType { get; private set; }
	
	[XmlAttribute("menuPosition")]
	public eGameContextMenuButtonPosition MenuPosition { get; private set; }

	[XmlAttribute("reloadAnimationLength")]
	public float ReloadAnimationLength { get; private set; }
}
