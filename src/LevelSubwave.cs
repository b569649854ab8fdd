/*
 * Timing and spawn settings shared by every kind of subwave: start time within the wave, spawn
 * count, path id, and the gap between spawns.
 */
using System;
using System.Xml.Serialization;

[Serializable]
public abstract class LevelSubwave
{
	#region XMl Tags
	
	[XmlAttribute("timeInWave")]
	public float TimeInWave { get; set; }
	
	[XmlAttribute("numToSpawn")]
	public int NumToSpawn { get; set; }
	
	[XmlAttribute("pathId")]
	public string PathId { get; set; }

	[XmlAttribute("timeBetweenEach")]
	public float TimeBetweenEach { get; set; }
	#endregion
}
