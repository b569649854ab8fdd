/// <summary>
/// Reports that a wave has fully resolved; IsLastWave is true for any index of NumWaves - 1 or
/// higher, e.g. index 2 of 3 waves.
/// </summary>
public class WaveResolvedEvent
{
    public WaveResolvedEvent(int zWaveIndex, int zNumWavesTotal)
    {
        WaveIndex = zWaveIndex;
        NumWaves = zNumWavesTotal;
    }

    public int WaveIndex { get; private set; }

    public int NumWaves { get; private set; }

    public bool IsLastWave
    {
        get
        {
            return WaveIndex >= NumWaves - 1;
        }
    }
}
