using System.Xml;
using System.Xml.Serialization;


/// <summary>
/// Maps a weapon type to its attack type.
/// </summary>
public class TowerWeaponDefinitionData
{		
	[XmlAttribute("type")]
	public eTowerWeaponType WeaponType { get; private set; }

	[XmlAttribute("attackType")]
	public eTowerAttackType AttackType { get; private set; }
}
