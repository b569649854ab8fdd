/// <summary>
/// One timed spawn in a wave: the spawn data and the time, measured from wave start, at which it
/// falls due. The executor fires it once the wave time reaches that point and then marks it
/// executed, a flag that is never cleared.
/// </summary>
public class WaveScheduleEntry
{
    private bool hasBeenExecuted;

    private float time;
    private SpawnInformation spawnInformation;

    public WaveScheduleEntry(float zTime, SpawnInformation zSpawnInformation)
    {
        time = zTime;
        spawnInformation = zSpawnInformation;
    }

    public bool HasBeenExecuted
    {
        get
        {
            return hasBeenExecuted;
        }
    }

    public float Time
    {
        get
        {
            return time;
        }
    }

    public SpawnInformation SpawnInformation
    {
        get
        {
            return spawnInformation;
        }
    }

    public void MarkAsExecuted()
    {
        hasBeenExecuted = true;
    }
}
