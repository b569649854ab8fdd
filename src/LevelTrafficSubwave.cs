/*
 * Subwave of one traffic type that can also carry a number of concealed threats, each given its
 * own threat type and path id.
 */
using System;
using System.Xml.Serialization;


[Serializable]
public class LevelTrafficSubwave : LevelSubwave
{
    [XmlAttribute("trafficType")]
    public eTrafficType TrafficType { get { return trafficType; } set { trafficType = value; } }
	
	// For hackers
	[XmlAttribute("numConcealedThreats")]
	public int NumConcealedThreats { get { return numConcealedThreats; } set { numConcealedThreats = value; } }
	
	[XmlAttribute("concealedThreatType")]
	public eThreatType ConcealedThreatType { get { return concealedThreatType; } set { concealedThreatType = value; } }
	
	/// <summary>
	/// Kept separate from the inherited PathId, so concealed threats can take a different path from
	/// the traffic they travel with.
	/// </summary>
	[XmlAttribute("concealedThreatPathId")]
	public string ConcealedThreatPathId { get { return concealedThreatPathId; } set { concealedThreatPathId = value; } }
	
	#region Private members
	private eTrafficType trafficType;
	private int numConcealedThreats;
	private eThreatType concealedThreatType;
	private string concealedThreatPathId;
	#endregion
}
