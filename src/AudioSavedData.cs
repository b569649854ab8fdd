using System;
using System.Xml.Serialization;

/// <summary>
/// Root "audio" element: the playback settings of each sound, by name.
/// </summary>
[Serializable]
[XmlRoot("audio")]
public class AudioSavedData
{
	[XmlElement("sound")]
	public AudioData[] Sounds { get; set; }

	/// <summary>
	/// Null when no sound of that name is listed.
	/// </summary>
	public AudioData GetAudioData(string zName)
	{
		foreach (AudioData audioData in Sounds)
		{
			if (audioData.AudioName == zName)
			{
				return audioData;
			}
		}

		return null;
	}
}
