/*
 * Speed setting for one traffic type, read from the type and speed attributes. The speed-only
 * constructor leaves the type at its enum default, and the parameterless one is for XML.
 */
using System;
using System.Xml.Serialization;


[Serializable]
public class TrafficBalanceData
{
	public TrafficBalanceData( float zSpeed )
	{
		speed = zSpeed;
	}

    [Obsolete("For Xml Serialization only!")]
	public TrafficBalanceData() {}

	#region Public interface

	[XmlAttribute("type")]
	public eTrafficType TrafficType { get { return this.trafficType; } set { this.trafficType = value; } }

	[XmlAttribute("speed")]
	public float Speed { get { return this.speed; } set { this.speed = value; } }

	#endregion

	#region Private members

	private eTrafficType trafficType;
	private float speed;

    #endregion
}
