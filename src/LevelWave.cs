using System;
using System.Xml.Serialization;


/// <summary>
/// One "wave" element of a level: the globules it can drop, its subwaves of threats, traffic and
/// users, and the hackers it may spawn.
/// </summary>
[Serializable]
public class LevelWave
{
	#region XMl Tags
	[XmlAttribute("productivityGlobules")]
	public int ProductivityGlobules { get; set; }

	[XmlAttribute("securityGlobules")]
	public int SecurityGlobules { get; set; }

	/// <summary>
	/// threatSubwave, trafficSubwave and userSubwave elements all land in this one array, typed by
	/// element name.
	/// </summary>
	[XmlArray("subwaves")]
	[XmlArrayItem("threatSubwave", typeof(LevelThreatSubwave))]
	[XmlArrayItem("trafficSubwave", typeof(LevelTrafficSubwave))]
	[XmlArrayItem("userSubwave", typeof(LevelUserSubwave))]
	public LevelSubwave[] Subwaves { get; set; }

	/// <summary>
	/// Null when the wave has no "hackerSpawnData" element.
	/// </summary>
	[XmlArray("hackerSpawnData")]
	[XmlArrayItem("hackerSpawn")]
	public LevelHackerSpawnWaveData[] HackerSpawnData { get; set; }
	#endregion
}
