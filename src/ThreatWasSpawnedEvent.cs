/// <summary>
/// Event data naming a spawned threat's type and spawn origin; both are set at construction and are
/// read-only from outside.
/// </summary>
public class ThreatWasSpawnedEvent
{
	public ThreatWasSpawnedEvent( eThreatType zType, eThreatSpawnOrigin zSpawnOrigin )
	{
		ThreatType = zType;
		ThreatSpawnOrigin = zSpawnOrigin;
	}

	public eThreatType ThreatType { get; private set; }
	public eThreatSpawnOrigin ThreatSpawnOrigin { get; private set; }
}
