/*
 * Threat spawn data fixed to the HACKER type that also carries the hacker wave spawn records. It
 * does not override the spawn origin, so it reports the base value of NONE.
 */
using UnityEngine;

public class HackerSpawnInformation : ThreatSpawnInformation
{
    private LevelHackerSpawnWaveData[] hackerSpawnType;

    public HackerSpawnInformation(string zPathId, int zWaveIndex, LevelHackerSpawnWaveData[] zHackerSpawnType) : base(eThreatType.HACKER, zPathId, zWaveIndex)
    {
        hackerSpawnType = zHackerSpawnType;
    }

    /// <summary>
    /// the types to be spawned
    /// </summary>
    public LevelHackerSpawnWaveData[] HackerSpawnType
    {
        get
        {
            return hackerSpawnType;
        }
        private set
        {
            hackerSpawnType = value;
        }
    }
}
