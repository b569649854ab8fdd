/*
 * Data for a portal decision: the action taken and the correct action side by side, plus threat,
 * traffic type, device, portal upgrade and position.
 */
using UnityEngine;

public class TrafficResolvedAtPortalEvent
{
    public eTrafficPortalAction actionTaken;
    public eTrafficPortalAction correctAction;
    public eThreatType containedThreat;
    public eTrafficType trafficType;
    public eUserDevice deviceType;
    public eUserPortalUpgradeType portalUpgradedState;
    public Vector2 posInWorld;
};
