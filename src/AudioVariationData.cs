using System;
using System.Xml.Serialization;

/// <summary>
/// One variation of a sound, named as its clip is in the audio asset list.
/// </summary>
[Serializable]
public class AudioVariationData
{
	[XmlAttribute("name")]
	public string VariationName { get; set; }
}
