/*
 * Handbook entry for a character, adding the dialogue character from the characterType attribute
 * to the inherited type.
 */
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;


[System.Serializable]
public class CharacterEntityHandbookData : EntityHandbookData
{
	[XmlAttribute("characterType")]
	public eDialogueCharacter DialogCharacter { get; set; }
}
