/*
 * TowerAttackManager uses towerUid to find that tower's scan attack and flag it.
 */
using UnityEngine;

public class TrafficTrashedByTowerEvent
{
    public eTrafficType trafficType;
    public eThreatType concealedThreatType;
    public Vector2 posInWorld;
    public int towerUid;
    public eTowerAttackType attackType;
}
