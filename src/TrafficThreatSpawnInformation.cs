/*
 * Threat spawn data that reports a traffic spawn origin and records the traffic type it came from.
 */
using UnityEngine;

public class TrafficThreatSpawnInformation : ThreatSpawnInformation
{
    public TrafficThreatSpawnInformation(eThreatType zThreatType, string zPathId, int zWaveIndex, eTrafficType zTrafficType) : base(zThreatType, zPathId, zWaveIndex)
    {
        SourceTraffic = zTrafficType;
    }

    public override eThreatSpawnOrigin ThreatSpawnOrigin
    {
        get
        {
            return eThreatSpawnOrigin.TRAFFIC;
        }
    }

    public eTrafficType SourceTraffic
    {
        get;
        private set;
    }
}
