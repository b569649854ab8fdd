/*
 * Base setup data; TowerAttack copies attackDuration into both the lifetime and the time left.
 */
using UnityEngine;

public class TowerAttackSetup
{
    public int towerUid;
    public float attackDuration;
    public Vector2 originPosition;
}
