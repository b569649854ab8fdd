/*
 * Traffic spawn data of USER type with a device and a uniform, which the wave executor lists in
 * its pre-wave data unless they are NONE. Its correct action is given at construction rather than
 * derived from its own concealed threat.
 */
using UnityEngine;

public class UserSpawnInformation : TrafficSpawnInformation
{
    private eUserDevice deviceType;
    private eUserUniform uniformType;
    private eTrafficPortalAction correctAction;

    public UserSpawnInformation(string zPathId, eThreatType zConcealedThreatType, string zConcealedThreatPathId, eUserDevice zDeviceType, eUserUniform zUniformType, eTrafficPortalAction zCorrectAction) : base(eTrafficType.USER, zPathId, zConcealedThreatType, zConcealedThreatPathId)
    {
        deviceType = zDeviceType;
        uniformType = zUniformType;
        correctAction = zCorrectAction;
    }

    public eUserDevice DeviceType
    {
        get
        {
            return deviceType;
        }
        private set
        {
            deviceType = value;
        }
    }

    public eUserUniform UniformType
    {
        get
        {
            return uniformType;
        }
        private set
        {
            uniformType = value;
        }
    }

    /// <summary>
    /// WaveScheduleFactory sets BLOCK for every user in a subwave that has any concealed threats;
    /// e.g. a subwave of 5 users with 1 concealed threat marks all 5 as BLOCK, including the 4
    /// clean ones.
    /// </summary>
    public override eTrafficPortalAction CorrectAction
    {
        get
        {
            return correctAction;
        }
    }

}
