/*
 * Subwave whose spawns are all of one threat type, added to the shared timing and path settings.
 */
using System;
using System.Xml.Serialization;


[Serializable]
public class LevelThreatSubwave : LevelSubwave
{
	public LevelThreatSubwave() {}
	[XmlAttribute("threatType")]
	public eThreatType ThreatType { get { return threatType; } set { threatType = value; } }
	
	#region Private members
	private eThreatType threatType;
	#endregion
}
