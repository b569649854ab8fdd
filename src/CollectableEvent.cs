/*
 * Carries one collectable's uid, type and position from the collection point to listeners such as
 * the effects manager.
 */
using UnityEngine;

public class CollectableEvent
{
	public int collectableUid;
	public eCollectableType collectableType;
	public Vector2 collectablePosition;

	public CollectableEvent(eCollectableType zCollectableType, int zCollectableUid, Vector2 zCollectablePosition)
	{
		collectableType = zCollectableType; 
		collectableUid = zCollectableUid;
		collectablePosition = zCollectablePosition;
	}
}
