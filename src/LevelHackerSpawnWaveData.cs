/*
 * A serializable pair of a threat type and a count, read from the threatType and num attributes.
 */
using System;
using System.Xml.Serialization;

[Serializable]
public class LevelHackerSpawnWaveData
{
	#region Public interface
	
	[XmlAttribute("threatType")]
	public eThreatType ThreatType { get { return threatType; } set { threatType = value; } }
	
	[XmlAttribute("num")]
	public int Num { get { return num; } set { num = value; } }
	#endregion
	
	#region Private members
	private eThreatType threatType;
	private int num;
	#endregion
}
