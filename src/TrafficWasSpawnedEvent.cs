/// <summary>
/// Records the traffic type and the concealed threat type of newly spawned traffic.
/// </summary>
public class TrafficWasSpawnedEvent
{
    public eTrafficType trafficType;
    public eThreatType threatType;

    public TrafficWasSpawnedEvent(eTrafficType zType, eThreatType zThreat)
    {
		trafficType = zType;
		threatType = zThreat;
    }

};
