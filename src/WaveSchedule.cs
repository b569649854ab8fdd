/*
 * Holds one wave's spawn entries, its hacker spawn list, and its productivity and security globule
 * counts. WaveScheduleFactory fills it in and WaveScheduleExecutor reads it.
 */
using System.Collections.Generic;
using UnityEngine;

public class WaveSchedule
{
    private List<WaveScheduleEntry> entries = new List<WaveScheduleEntry>();
    /// <summary>
    /// One element per hacker to spawn, so a type appears once for each hacker of that type.
    /// </summary>
    private List<eThreatType> hackerSpawnList = new List<eThreatType>();
    private int productivityGlobules, securityGlobules;


    public WaveSchedule()
    {
    }

    /// <summary>
    /// Entries stay in insertion order, not time order, and the executor fires entries that fall
    /// due in the same tick in this order.
    /// </summary>
    public IEnumerable<WaveScheduleEntry> Entries
    {
        get
        {
            return entries;
        }
    }

    public List<eThreatType> HackerSpawnList
    {
        get
        {
            // Returns the stored list itself, which the pre-wave data event also passes on to its
            // listeners.
            return hackerSpawnList;
        }
    }

    public int ProductivityGlobules
    {
        get
        {
            return productivityGlobules;
        }
    }

    public int SecurityGlobules
    {
        get
        {
            return securityGlobules;
        }
    }

    public void AddEntry(WaveScheduleEntry zEntry)
    {
        entries.Add(zEntry);
    }

    public void AddEntries(IEnumerable<WaveScheduleEntry> zEntries)
    {
        foreach (WaveScheduleEntry lEntry in zEntries)
        {
            entries.Add(lEntry);
        }
    }

    public void AddToHackerSpawnList(List<eThreatType> zThreats)
    {
        hackerSpawnList.AddRange(zThreats);
    }

    public void SetProductivityGlobulesInWave(int zProductivityGlobules)
    {
        productivityGlobules = zProductivityGlobules;
    }

    public void SetSecurityGlobulesInWave(int zSecurityGlobules)
    {
        securityGlobules = zSecurityGlobules;
    }
}
