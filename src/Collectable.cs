/*
 * Holds a collectable's fixed type and its lifecycle state, which starts as awaiting collection
 * and is moved on by CollectableController.
 */
using System;
using UnityEngine;

public class Collectable
{
    private eCollectableState state = eCollectableState.AWAITING_COLLECTION;

    public Collectable(eCollectableType zType)
    {
        Type = zType;
    }

    public eCollectableType Type { get; private set; }

    public eCollectableState State
    {
        get
        {
            return state;
        }
        set
        {
            state = value;
        }
    }
}
