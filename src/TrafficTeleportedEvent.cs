/*
 * Record of traffic moving from one path to another. All four values are set once in the
 * constructor and have private setters, so listeners cannot change them.
 */
using UnityEngine;

public class TrafficTeleportedEvent
{
	public TrafficTeleportedEvent(eTrafficType zType, eThreatType zConcealedThreat, string zFromPathId, string zToPathId)
	{
		TrafficType = zType;
		ConcealedThreatType = zConcealedThreat;
		FromPathId = zFromPathId;
		ToPathId = zToPathId;
	}

	public eTrafficType TrafficType { get; private set; }
	public eThreatType ConcealedThreatType { get; private set; }
	public string FromPathId { get; private set; }
    public string ToPathId { get; private set; }
}
