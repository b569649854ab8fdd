/// <summary>
/// Holds user traffic data: a Traffic record fixed to the USER type that also carries a uniform and
/// a device, plus a gate-arrival event subtype that adds the same two fields.
/// </summary>
public class UserTrafficReachedPortalEvent : TrafficReachedGateEvent
{
    public eUserDevice userDevice;
    public eUserUniform userUniform;
}

public class UserTraffic : Traffic
{
    private eUserDevice userDevice;
    private eUserUniform userUniform;

    public UserTraffic(float zSpeed, string zPathId, eThreatType zConcealedThreatType,
                string zConcealedThreatPathId, int zWaveIndex, eUserUniform zUserUniform, eUserDevice zUserDevice, eTrafficPortalAction zCorrectAction)
        : base(eTrafficType.USER, zSpeed, zPathId, zConcealedThreatType, zConcealedThreatPathId, zWaveIndex, zCorrectAction)
    {
        userDevice = zUserDevice;
        userUniform = zUserUniform;
    }

    public eUserDevice UserDevice
    {
        get { return userDevice;  }
        private set { userDevice = value; }
    }

    public eUserUniform UserUniform
    {
        get { return userUniform; }
        private set { userUniform = value; }
    }
}
