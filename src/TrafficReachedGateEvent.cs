/*
 * Data for traffic reaching a gate: path, traffic type, concealed threat and its path, wave,
 * correct action and world position.
 */
using UnityEngine;

public class TrafficReachedGateEvent
{
    public string pathId;
    public eThreatType concealedThreatType;
    public string concealedThreatPathId;
    public int waveIndex;
    public eTrafficPortalAction correctAction;
    public eTrafficType trafficType;
    public Vector2 posInWorld;
};
