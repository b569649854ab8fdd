/*
 * Runs a level's wave schedules as a state machine driven by game time. BeginExecution enters a
 * start wait and shares the first wave's summary, and a wave skip moves on to the pre-wave wait
 * and jumps time to the wave start. On each tick ContinueExecution starts the wave once its start
 * time arrives, fires spawn events as entries fall due, and waits for the threat and traffic
 * providers to report nothing left from the wave. It then reports the wave resolved and either
 * schedules the next wave or completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class WaveScheduleExecutor : IWaveTimeProvider
{
    public enum eState
    {
        NONE,
        PRE_WAVE_WAIT,
        IN_WAVE_SPAWNING,
        IN_WAVE_DONE_SPAWNING,
        COMPLETE,

        GAME_START_WAIT,
    }

    private SafeEvent<WaveSpawnEvent> onWaveSpawnEvent = new SafeEvent<WaveSpawnEvent>();
    private SafeEvent<WaveResolvedEvent> onWaveResolvedEvent = new SafeEvent<WaveResolvedEvent>();
    private SafeEvent<TimeSkipEvent> onTimeSkipEvent = new SafeEvent<TimeSkipEvent>();
    private SafeEvent<WaveStartedEvent> onWaveStartedEvent = new SafeEvent<WaveStartedEvent>();
    private SafeEvent<PreWaveDataShareEvent> onPreWaveDataShareEvent = new SafeEvent<PreWaveDataShareEvent>();

    private List<WaveSchedule> waveSchedules;
    /// <summary>
    /// Index into waveSchedules; it reaches Count after the last wave resolves.
    /// </summary>
    private int currentWaveIndex;
    
    /// <summary>
    /// Seconds since execution began, held at zero during the start wait.
    /// </summary>
    private float currentGameTime;
    /// <summary>
    /// Game time at which the current wave starts; the first wave gets the same pre-wave gap that
    /// AdvanceToNextWave adds before each later wave.
    /// </summary>
    private float currentWaveStartTime = GameConstants.EXTRA_TIME_BEFORE_EACH_WAVE + GameConstants.WAVE_RESULT_DISPLAY_TIME;

    /// <summary>
    /// Defaults to NONE until BeginExecution, and ContinueExecution logs an error in that state.
    /// </summary>
    private eState currentState;

    public WaveScheduleExecutor(List<WaveSchedule> zWaveSchedules)
    {
        waveSchedules = zWaveSchedules;
    }

    public IListenableEvent<WaveSpawnEvent> OnWaveSpawn
    {
        get
        {
            return onWaveSpawnEvent;
        }
    }

    public IListenableEvent<WaveResolvedEvent> OnWaveResolvedEvent
    {
        get
        {
            return onWaveResolvedEvent;
        }
    }

    public IListenableEvent<TimeSkipEvent> OnTimeSkipEvent
    {
        get
        {
            return onTimeSkipEvent;
        }
    }

    public IListenableEvent<WaveStartedEvent> OnWaveStarted
    {
        get
        {
            return onWaveStartedEvent;
        }
    }

    public IListenableEvent<PreWaveDataShareEvent> OnPreWaveDataShare
    {
        get
        {
            return onPreWaveDataShareEvent;
        }
    }

    public int CurrentWaveIndex
    {
        get
        {
            return currentWaveIndex;
        }
    }

    public float CurrentWaveTime
    {
        get
        {
            // Negative while waiting; e.g. a start time of 10 at game time 7 gives -3, and the
            // wave can start once this reaches 0. Entry times are compared against this value.
            return currentGameTime - currentWaveStartTime;
        }
    }

    public int NumWaves
    {
        get
        {
            return waveSchedules.Count;
        }
    }

    private WaveSchedule CurrentWaveSchedule
    {
        get
        {
            // Returns null once every wave has resolved, so PreWaveData may run only while a wave
            // remains.
            if (currentWaveIndex >= waveSchedules.Count)
            {
                return null;
            }

            return waveSchedules[currentWaveIndex];
        }
    }

    public bool IsComplete
    {
        get
        {
            return currentState == eState.COMPLETE;
        }
    }

    public void BeginExecution()
    {
        currentState = eState.GAME_START_WAIT;
        // Subscribers get the first wave's summary as soon as execution begins; this requires at
        // least one schedule.
        PreWaveData();
    }

    /// <summary>
    /// moves the timer forward, progressing wave events accordingly i.e. spawns threats, ends waves
    /// hacker system also required to see if it managed to hack the wave <param name="zThreatInformationProvider"></param>
    /// </summary>
    public void ContinueExecution(float zDeltaTime, IThreatInformationProvider zThreatInformationProvider, ITrafficInformationProvider zTrafficInformationProvider)
    {
        // Game time advances in every state, including COMPLETE.
        currentGameTime += zDeltaTime;

        switch (currentState)
        {
            case eState.PRE_WAVE_WAIT:
                if (CurrentWaveTime >= 0)
                {
                    // For the first wave this repeats the summary already shared by
                    // BeginExecution; for later waves it is the only one.
                    PreWaveData();
                    currentState = eState.IN_WAVE_SPAWNING;
                    onWaveStartedEvent.Trigger(new WaveStartedEvent(currentWaveIndex, NumWaves));
                }
                break;

            case eState.IN_WAVE_SPAWNING:
                CheckForNewSpawns();

                // Checking right after the spawn pass lets the last entry fire and the state move
                // on in the same tick.
                if (CurrentWaveSpawningHasFinished())
                {
                    currentState = eState.IN_WAVE_DONE_SPAWNING;
                }
                break;

            case eState.IN_WAVE_DONE_SPAWNING:
                // Both providers must report that nothing from this wave index remains; there is
                // no time limit on this wait.
                bool lTrafficResolutionComplete = !zTrafficInformationProvider.TrafficFromWaveExists(currentWaveIndex);
                bool lThreatResolutionComplete = !zThreatInformationProvider.ThreatFromWaveExists(currentWaveIndex);
                if (lThreatResolutionComplete && lTrafficResolutionComplete)
                {
                    // The resolved event fires before the index moves on, so it carries the index
                    // of the wave that just resolved.
                    onWaveResolvedEvent.Trigger(new WaveResolvedEvent(currentWaveIndex, NumWaves));
                    AdvanceToNextWave();
                }
                break;

            case eState.COMPLETE:
                break;

			case eState.GAME_START_WAIT:
				// Holding time at zero keeps the start wait from using up the first wave's
				// countdown.
				currentGameTime = 0;
				break;

            case eState.NONE:
            default:
                Debug.LogError("Time advanced in unsupported state " + currentState);
                break;
        }
    }

    public void HandleWaveSkipEvent(WaveSkipEvent zEvent)
    {
        // Jumps game time to the wave start and reports how much was skipped, so the next
        // ContinueExecution call starts the wave; other states ignore the skip.
        if (currentState == eState.PRE_WAVE_WAIT)
        {
            float lDeltaTime = currentWaveStartTime - currentGameTime;
            onTimeSkipEvent.Trigger(new TimeSkipEvent(lDeltaTime));
            currentGameTime = currentWaveStartTime;
        }
        else if (currentState == eState.GAME_START_WAIT)
        {
            // Moves on to the pre-wave wait and recurses once to do the jump; e.g. at game time 0
            // the whole pre-wave gap before the first wave is skipped.
            currentState = eState.PRE_WAVE_WAIT;
            HandleWaveSkipEvent(zEvent);
        }
    }

    /// <summary>
    /// Summarises the current wave for subscribers. A user entry also counts as traffic, so it is
    /// counted in both blocks. Threat entries and traffic that conceals a threat add to security,
    /// and clean traffic whose correct action is ALLOW adds to productivity. E.g. 3 threats, 4
    /// traffic with 1 concealed, and 2 users from a subwave with no concealed threats give security
    /// 4 and productivity 5. Clean users in a BLOCK subwave count toward neither total.
    /// </summary>
    private void PreWaveData()
    {
        // Share details of next wave with with those that subscribe to onPreWaveDataShare
        List<eUserDevice> lUserDevicesInWave = new List<eUserDevice>();
        List<eUserUniform> lUserUniformsInWave = new List<eUserUniform>();

        int lMaxProductivityInWave = 0;
        int lMaxSecurityInWave = 0;

        foreach (WaveScheduleEntry lEntry in CurrentWaveSchedule.Entries)
        {
            if (lEntry.SpawnInformation is UserSpawnInformation)
            {
                UserSpawnInformation lUserSpawnInformation = lEntry.SpawnInformation as UserSpawnInformation;

                if (lUserSpawnInformation.DeviceType != eUserDevice.NONE)
                {
                    // One element per user, so duplicate devices and uniforms are kept.
                    lUserDevicesInWave.Add(lUserSpawnInformation.DeviceType);
                }

                if (lUserSpawnInformation.UniformType != eUserUniform.NONE)
                {
                    lUserUniformsInWave.Add(lUserSpawnInformation.UniformType);
                }
            }
            if(lEntry.SpawnInformation is TrafficSpawnInformation)
            {
                TrafficSpawnInformation lTrafficSpawnInformation = lEntry.SpawnInformation as TrafficSpawnInformation;

                if(lTrafficSpawnInformation.ConcealedThreatType != eThreatType.NONE)
                {
                    lMaxSecurityInWave++;
                }
                else if(lTrafficSpawnInformation.CorrectAction == eTrafficPortalAction.ALLOW)
                {
                    lMaxProductivityInWave++;
                }
            }
            if(lEntry.SpawnInformation is ThreatSpawnInformation)
            {
                lMaxSecurityInWave++;
            }
        }

        PreWaveDataShareEvent lEvent = new PreWaveDataShareEvent();
        lEvent.userDevicesInWave = lUserDevicesInWave;
        lEvent.userUniformsInWave = lUserUniformsInWave;
        lEvent.hackerSpawnList = CurrentWaveSchedule.HackerSpawnList;
        lEvent.productivityGlobulesInWave = CurrentWaveSchedule.ProductivityGlobules;
        lEvent.securityGlobulesInWave = CurrentWaveSchedule.SecurityGlobules;
        lEvent.maxProductivityInWave = lMaxProductivityInWave;
        lEvent.maxSecurityInWave = lMaxSecurityInWave;

        onPreWaveDataShareEvent.Trigger(lEvent);
    }

    private void AdvanceToNextWave()
    {
        currentWaveIndex++;

        if (currentWaveIndex < waveSchedules.Count)
        {
            currentState = eState.PRE_WAVE_WAIT;
            // The next wave's start is measured from the moment of resolution, not from the
            // previous wave's start.
            currentWaveStartTime = currentGameTime + GameConstants.EXTRA_TIME_BEFORE_EACH_WAVE + GameConstants.WAVE_RESULT_DISPLAY_TIME;
        }
        else
        {
            currentState = eState.COMPLETE;
        }
    }

    private void CheckForNewSpawns()
    {
        // Indexes the schedules directly, so this runs only in the spawning state, where the index
        // is in range.
        WaveSchedule lWave = waveSchedules[currentWaveIndex];

        foreach (WaveScheduleEntry lEntry in lWave.Entries)
        {
            // Every due entry that has not yet run fires in this tick, so a large delta can fire
            // several at once.
            if (SpawnEntryShouldExecute(lEntry, CurrentWaveTime))
            {
                ExecuteSpawnEntry(lEntry);
            }
        }
    }

    private bool CurrentWaveSpawningHasFinished()
    {
        WaveSchedule lWave = waveSchedules[currentWaveIndex];

        // An empty schedule counts as finished, so a wave with no entries moves on after its first
        // spawning tick.
        foreach (WaveScheduleEntry lEntry in lWave.Entries)
        {
            if (!lEntry.HasBeenExecuted)
            {
                return false;
            }
        }

        return true;
    }


    private bool SpawnEntryShouldExecute(WaveScheduleEntry zSpawnEntry, float zCurrentWaveTime)
    {
        // The comparison includes equality, so an entry at time 0 fires on the first spawning
        // tick, and each entry fires at most once.
        return !zSpawnEntry.HasBeenExecuted && zSpawnEntry.Time <= zCurrentWaveTime;
    }

    private void ExecuteSpawnEntry(WaveScheduleEntry zSpawnEntry)
    {
        WaveSpawnEvent lEvent = new WaveSpawnEvent(zSpawnEntry.SpawnInformation, currentWaveIndex);
        onWaveSpawnEvent.Trigger(lEvent);
        zSpawnEntry.MarkAsExecuted();
    }
}
