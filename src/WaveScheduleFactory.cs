/*
 * Converts a level's wave definitions into WaveSchedules, one per wave and in the same order. Each
 * subwave expands into individually timed spawn entries, and each hacker spawn record expands into
 * repeated threat types. RandomHelper is reseeded with the wave index before each wave is built. A
 * subwave spawning n items places item k at its start time plus k times its interval.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class WaveScheduleFactory
{
    public static List<WaveSchedule> BuildSchedules(LevelData zLevelData)
    {
        LevelPathCollection lCombinedPaths = new LevelPathCollection();
        lCombinedPaths.Add(zLevelData.Paths);

        List<WaveSchedule> lSchedules = new List<WaveSchedule>();

        int lWaveIndex = 0;

        foreach (LevelWave lWave in zLevelData.Waves)
        {
            WaveSchedule lSchedule = BuildSchedule(lWave, lWaveIndex);
            lSchedules.Add(lSchedule);
            lWaveIndex++;
        }

        return lSchedules;
    }

    private static WaveSchedule BuildSchedule(LevelWave zWave, int zWaveIndex)
    {
        // Reseeds with the wave index before any concealed-threat choices for this wave are made.
        RandomHelper.SeedGenerator(zWaveIndex);
        WaveSchedule lSchedule = new WaveSchedule();

        lSchedule.SetProductivityGlobulesInWave(zWave.ProductivityGlobules);
        lSchedule.SetSecurityGlobulesInWave(zWave.SecurityGlobules);

        lSchedule.AddToHackerSpawnList(DetermineHackerSpawns(zWave));

        foreach (LevelSubwave lSubwave in zWave.Subwaves)
        {
            // The type checks are independent rather than else-if, so a subwave that matches more
            // than one check adds entries from each.
            if (lSubwave is LevelThreatSubwave)
            {
                lSchedule.AddEntries(BuildSpawnThreatEntries((LevelThreatSubwave)lSubwave, zWaveIndex));
            }
            if (lSubwave is LevelTrafficSubwave)
            {
                lSchedule.AddEntries(BuildSpawnTrafficEntries((LevelTrafficSubwave)lSubwave));
            }
            if (lSubwave is LevelUserSubwave)
            {
                lSchedule.AddEntries(BuildSpawnUserEntries((LevelUserSubwave)lSubwave));
            }
        }

        return lSchedule;
    }

    private static List<WaveScheduleEntry> BuildSpawnThreatEntries(LevelThreatSubwave zSubwave, int zWaveIndex)
    {
        List<WaveScheduleEntry> lEntries = new List<WaveScheduleEntry>();

        for (int k = 0; k < zSubwave.NumToSpawn; k++)
        {
            // E.g. a start time of 2, an interval of 1.5 and 3 spawns give entries at 2, 3.5 and
            // 5, each with its own spawn information carrying the wave index.
            float lSpawnTime = zSubwave.TimeInWave + k * zSubwave.TimeBetweenEach;
            ThreatSpawnInformation lSpawnInfo = new ThreatSpawnInformation(zSubwave.ThreatType, zSubwave.PathId, zWaveIndex);
            WaveScheduleEntry lEntry = new WaveScheduleEntry(lSpawnTime, lSpawnInfo);
            lEntries.Add(lEntry);
        }

        return lEntries;
    }

    private static List<WaveScheduleEntry> BuildSpawnTrafficEntries(LevelTrafficSubwave zSubwave)
    {
        // The returned indices mark which spawned items carry the subwave's concealed threat type;
        // all other items get NONE.
        List<int> lConcealedThreatIndices = RandomHelper.ChooseUniqueIndices(zSubwave.NumToSpawn, zSubwave.NumConcealedThreats);
        List<WaveScheduleEntry> lEntries = new List<WaveScheduleEntry>();

        for (int k = 0; k < zSubwave.NumToSpawn; k++)
        {
            float lSpawnTime = zSubwave.TimeInWave + k * zSubwave.TimeBetweenEach;
            // E.g. 5 spawns with returned indices {1, 3} give items 1 and 3 the threat and items
            // 0, 2 and 4 NONE.
            eThreatType lConcealedThreatType = lConcealedThreatIndices.Contains(k) ? zSubwave.ConcealedThreatType : eThreatType.NONE;
            TrafficSpawnInformation lSpawnInfo = new TrafficSpawnInformation(zSubwave.TrafficType, zSubwave.PathId, lConcealedThreatType, zSubwave.ConcealedThreatPathId);
            WaveScheduleEntry lEntry = new WaveScheduleEntry(lSpawnTime, lSpawnInfo);
            lEntries.Add(lEntry);

        }

        return lEntries;
    }

    private static List<WaveScheduleEntry> BuildSpawnUserEntries(LevelUserSubwave zSubwave)
    {
        //It is correct for user with concealed threat to be denied. Correct for users without threat to be allowed.
        eTrafficPortalAction correctAction = (zSubwave.NumConcealedThreats > 0) ? eTrafficPortalAction.BLOCK : eTrafficPortalAction.ALLOW;
        List<int> lConcealedThreatIndices = RandomHelper.ChooseUniqueIndices(zSubwave.NumToSpawn, zSubwave.NumConcealedThreats);
        List<WaveScheduleEntry> lEntries = new List<WaveScheduleEntry>();

        for (int k = 0; k < zSubwave.NumToSpawn; k++)
        {
            float lSpawnTime = zSubwave.TimeInWave + k * zSubwave.TimeBetweenEach;
            eThreatType lConcealedThreatType = lConcealedThreatIndices.Contains(k) ? zSubwave.ConcealedThreatType : eThreatType.NONE;
            UserSpawnInformation lSpawnInfo = new UserSpawnInformation(zSubwave.PathId, lConcealedThreatType,zSubwave.ConcealedThreatPathId, zSubwave.DeviceType, zSubwave.UniformType, correctAction);
            WaveScheduleEntry lEntry = new WaveScheduleEntry(lSpawnTime, lSpawnInfo);
            lEntries.Add(lEntry);
        }

        return lEntries;
    }

    private static List<eThreatType> DetermineHackerSpawns(LevelWave zWave)
    {
        List<eThreatType> lHackerThreats = new List<eThreatType>();

        // A wave without hacker data yields an empty list.
        if (zWave.HackerSpawnData != null)
        {
            foreach (LevelHackerSpawnWaveData lSpawnType in zWave.HackerSpawnData)
            {
                // E.g. records (A, 2) and (B, 1) produce [A, A, B]; a count of zero or less adds
                // nothing.
                for (int lIndex = 0; lIndex < lSpawnType.Num; lIndex++)
                {
                    lHackerThreats.Add(lSpawnType.ThreatType);
                }
            }
        }
        return lHackerThreats;
    }
}
