/// <summary>
/// Spawn data for one traffic item that may conceal a threat travelling its own path. A concealed
/// type of NONE means clean traffic. By default the correct portal action is ALLOW for clean
/// traffic and BLOCK otherwise, and UserSpawnInformation replaces this with a value given to it at
/// construction.
/// </summary>
public class TrafficSpawnInformation : SpawnInformation
{
    protected eTrafficType trafficType;
    protected eThreatType concealedThreatType;
    private string concealedThreatPathId;

    public TrafficSpawnInformation(eTrafficType zTrafficType, string zPathId, eThreatType zConcealedThreatType, string zConcealedThreatPathId) : base(zPathId)
    {
        trafficType = zTrafficType;
        concealedThreatType = zConcealedThreatType;
        concealedThreatPathId = zConcealedThreatPathId;
    }

    public eTrafficType TrafficType
    {
        get
        {
            return trafficType;
        }
    }

    public eThreatType ConcealedThreatType
    {
        get
        {
            return concealedThreatType;
        }
    }

    public string ConcealedThreatPathId
    {
        get
        {
            return concealedThreatPathId;
        }
    }

    public virtual eTrafficPortalAction CorrectAction
    {
        get
        {
            return concealedThreatType == eThreatType.NONE ? eTrafficPortalAction.ALLOW : eTrafficPortalAction.BLOCK;
        }
    }
}
