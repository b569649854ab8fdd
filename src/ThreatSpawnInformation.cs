/*
 * Spawn data for a threat: its type, the index of the wave that scheduled it, and a spawn origin
 * that is NONE here but overridden by the hacker and traffic subclasses.
 */
using UnityEngine;

public class ThreatSpawnInformation : SpawnInformation
{
    protected eThreatType threatType;

    public ThreatSpawnInformation(eThreatType zThreatType, string zPathId, int zWaveIndex) : base(zPathId)
    {
        threatType = zThreatType;
        WaveIndex = zWaveIndex;
    }

    public eThreatType ThreatType
    {
        get
        {
            return threatType;
        }
    }

    public int WaveIndex { get; private set; }

    public virtual eThreatSpawnOrigin ThreatSpawnOrigin
    {
        get
        {
            return eThreatSpawnOrigin.NONE;
        }
    }
}
