/*
 * Mute flag and volume levels, saved as XML attributes of the options element.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class PlayerOptionData
{
    [XmlAttribute("mute")]public bool mute=false;
    [XmlAttribute("muiscVolume")]public float musicVolume=1f;
    [XmlAttribute("sfxVolume")]public float sfxVolume=1f;
}
