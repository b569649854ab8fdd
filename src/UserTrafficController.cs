/*
 * Specialises the traffic controller for user traffic so gate arrivals report the device and
 * uniform along with the base fields.
 */
using UnityEngine;

public class UserTrafficController : TrafficController
{
    public UserTrafficController() : base()
    {

    }

    public UserTraffic UserTraffic
    {
        // Returns null when the assigned data is a plain Traffic rather than a UserTraffic.
        get { return this.traffic as UserTraffic; }
    }

    protected override void BroadcastReachedPortal()
    {
        UserTraffic userTraffic = UserTraffic;

        UserTrafficReachedPortalEvent evt = new UserTrafficReachedPortalEvent();
        evt.pathId = userTraffic.PathId;
        evt.userDevice = userTraffic.UserDevice;
        evt.userUniform = userTraffic.UserUniform;
        evt.trafficType = userTraffic.TrafficType;
        evt.concealedThreatType = userTraffic.ConcealedThreatType;
        evt.concealedThreatPathId = userTraffic.ConcealedThreatPathId;
        evt.waveIndex = userTraffic.WaveIndex;
        evt.correctAction = userTraffic.CorrectAction;
        evt.posInWorld = transform.GetLocalPosition2D();

        // Sent through the base event, so listeners receive the subtype as a
        // TrafficReachedGateEvent.
        onTrafficReachedPortalEvent.Trigger(evt);
    }
}
