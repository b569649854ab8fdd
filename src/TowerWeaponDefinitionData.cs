/*
 * Maps a tower weapon type to its attack type, and DefinitionData.GetWeapon finds it by
 * WeaponType.
 */
using System.Xml;
using System.Xml.Serialization;


public class TowerWeaponDefinitionData
{		
	[XmlAttribute("type")]
	public eTowerWeaponType WeaponType { get; set; }

	[XmlAttribute("attackType")]
	public eTowerAttackType AttackType { get; set; }
}
