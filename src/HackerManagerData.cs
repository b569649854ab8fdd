/*
 * Holds a queue of threat types. Each read of Next removes and returns the first entry, or NONE
 * once the list is empty.
 */
using System.Collections.Generic;

public class HackerManagerData
{
    public List<eThreatType> hackerSpawnList;

    public eThreatType Next
    {
        get
        {
            eThreatType next = eThreatType.NONE;

            if (hackerSpawnList.Count > 0)
            {
                next = hackerSpawnList[0];
                hackerSpawnList.RemoveAt(0);
            }

            return next;
        }
    }
}
