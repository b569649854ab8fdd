/// <summary>
/// Carries one entry's spawn data and the index of its wave; the executor fires it as each entry
/// falls due.
/// </summary>
public class WaveSpawnEvent
{
    public SpawnInformation spawnInformation;
    public int waveIndex;

    public WaveSpawnEvent(SpawnInformation zSpawnInformation, int zWaveIndex)
    {
        spawnInformation = zSpawnInformation;
        waveIndex = zWaveIndex;
    }
}
