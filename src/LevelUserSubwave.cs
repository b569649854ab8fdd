/*
 * Subwave of users described by device and uniform types. Like the traffic subwave, it can also
 * carry concealed threats of one type on their own path id.
 */
using System;
using System.Xml.Serialization;

[Serializable]
public class LevelUserSubwave : LevelSubwave
{
	// For hackers
	[XmlAttribute( "numConcealedThreats" )]
	public int NumConcealedThreats { get { return numConcealedThreats; } set { numConcealedThreats = value; } }

	[XmlAttribute( "concealedThreatType" )]
	public eThreatType ConcealedThreatType { get { return concealedThreatType; } set { concealedThreatType = value; } }

	/// <summary>
	/// Separate from the inherited PathId, so the concealed threats need not follow the users'
	/// path.
	/// </summary>
	[XmlAttribute( "concealedThreatPathId" )]
	public string ConcealedThreatPathId { get { return concealedThreatPathId; } set { concealedThreatPathId = value; } }


	/// <summary>
	/// When the deviceType or uniformType attribute is missing, the backing field keeps its enum
	/// default.
	/// </summary>
	[XmlAttribute( "deviceType" )]
	public eUserDevice DeviceType { get { return deviceType; } set { deviceType = value; } }

	[XmlAttribute( "uniformType" )]
	public eUserUniform UniformType { get { return uniformType; } set { uniformType = value; } }

	#region Private members
	private int numConcealedThreats;
	private eThreatType concealedThreatType;
	private string concealedThreatPathId;
	private eUserDevice deviceType;
	private eUserUniform uniformType;
	#endregion
}
