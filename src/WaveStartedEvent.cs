/// <summary>
/// Reports that the wave at WaveIndex has begun spawning, out of NumWaves waves.
/// </summary>
public class WaveStartedEvent
{
    public WaveStartedEvent(int zWaveIndex, int zNumWaves)
    {
        WaveIndex = zWaveIndex;
        NumWaves = zNumWaves;
    }

    public int WaveIndex { get; private set; }

    public int NumWaves { get; private set; }
}
