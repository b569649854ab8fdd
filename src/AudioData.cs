using System;
using System.Xml.Serialization;

/// <summary>
/// Playback settings of one sound, and the variations (clip names) that may play in its place.
/// </summary>
[Serializable]
public class AudioData
{
	#region Public Interface
	[XmlAttribute("name")]
	public string AudioName { get; set; }

	/// <summary>
	/// A percentage: 100 plays at the player's volume setting.
	/// </summary>
	[XmlAttribute("maxVolume")]
	public float MaxVolume { get; set; }

	[XmlAttribute("pauseable")]
	public bool Pauseable { get; set; }

	/// <summary>
	/// How many of this sound may play at once.
	/// </summary>
	[XmlAttribute("maxOccurences")]
	public int MaxOccurences { get; set; }

	/// <summary>
	/// For looping music: where a loop restarts, in seconds; 0 loops from the start.
	/// </summary>
	[XmlAttribute("loopStartTime")]
	public float LoopStartTime { get; set; }

	[XmlElement("variation")]
	public AudioVariationData[] Variation { get; set; }
	#endregion
}
