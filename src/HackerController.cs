/// <summary>
/// A threat that also runs a spawn clock. On every update, in whatever state, it adds the elapsed
/// time before the normal threat update runs. Each time the total passes the spawn period, it
/// raises an event with its own path id, path progress and wave index.
/// </summary>
public class HackerController : ThreatController
{
    private float spawnTimer = 0;    

    SafeEvent<HackerSpawnThreatsEvent> onHackerSpawnThreatsEvent = new SafeEvent<HackerSpawnThreatsEvent>();

    public IListenableEvent<HackerSpawnThreatsEvent> OnHackerSpawnThreats { get { return onHackerSpawnThreatsEvent; } }

    public LevelData CurrentLevelData { get; set; }


    public override void UpdateState(float zDeltaTime, IFollowablePath zPath)
    {
        UpdateTimeSinceHackerSpawned(zDeltaTime); 
        base.UpdateState(zDeltaTime, zPath);
    }

    private void UpdateTimeSinceHackerSpawned(float zDeltaTime)
    {
        spawnTimer += zDeltaTime;
        if(spawnTimer > GameConstants.HACKER_SPAWN_PERIOD){
            // The timer drops back to zero instead of subtracting the period, so any overshoot is
            // lost. Because the test is strict, a total of exactly one period does not fire yet.
            spawnTimer = 0.0f;
            BroadcastHackerSpawnThreat();
        }
    }

    private void BroadcastHackerSpawnThreat()
    {
        HackerSpawnThreatsEvent e = new HackerSpawnThreatsEvent();
        e.pathId = threat.PathId;
        e.pathProgress = threat.PathProgress;
        e.hackerWaveIndex = threat.WaveIndex;


        onHackerSpawnThreatsEvent.Trigger(e);
    }
}
