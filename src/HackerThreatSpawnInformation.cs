/// <summary>
/// Threat spawn data of any given type that reports a hacker spawn origin and keeps a hacker path
/// progress value fixed at construction.
/// </summary>
public class HackerThreatSpawnInformation : ThreatSpawnInformation
{
    public HackerThreatSpawnInformation(eThreatType zThreatType, string zPathId, int zWaveIndex, float zHackerPathProgress) : base(zThreatType, zPathId, zWaveIndex)
    {
        HackerPathProgress = zHackerPathProgress;
    }

    public float HackerPathProgress { get; private set; }

    public override eThreatSpawnOrigin ThreatSpawnOrigin
    {
        get
        {
            return eThreatSpawnOrigin.HACKER;
        }
    }
}
