/*
 * Owns the pooled collectable controllers. SpawnCollectable builds one through CollectableFactory,
 * places it under the entity container, uses nearby tower sockets to decide whether it may move to
 * a random position, then activates and registers it. Each frame, UpdateEntities advances every
 * collectable's state before the base manager's update. Other code queries a collectable's type
 * and position by uid, or marks it as collected. SocketInfo must be set before any spawn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CollectableManager : PooledWorldEntityManager<CollectableController>,
	ICollectableInformationProvider
{
	#region private members

	private SafeAreaWidget	safeWidget;
	
	#endregion

	public CollectableManager(UnityEngine.GameObject zEntityContainer) : base(zEntityContainer) {}

	// ICollectableInfoProvider
	
	public const int SOCKET_PROX = 100;
	
	public SafeAreaWidget SafeWidget { get{return safeWidget;} set{safeWidget = value;} }

	public IWorldCoordinateSystem WorldCoordinateSystem	{ private get; set; }

	public ITowerSocketInformationProvider SocketInfo
	{
		get; set;
	}

	public eCollectableType GetCollectableType(int zCollectableUid)
	{
		return FindEntityWithUid(zCollectableUid).Collectable.Type;
	}

	public Vector2 GetCollectiblePositionByUid(int zCollectableUid)
	{
		return FindEntityWithUid(zCollectableUid).transform.localPosition;
	}

	public override void UpdateEntities(float zDeltaTime)
	{
		foreach(CollectableController controller in AllEntities)
		{
			controller.UpdateState(zDeltaTime);
		}

		base.UpdateEntities(zDeltaTime);	
	}

	public void SpawnCollectable(eCollectableType zType, Vector2 zInWorldPosition)
	{
		CollectableController collectable = CollectableFactory.Build( zType, entityPool );
		// Reparenting first makes the local position set below relative to the entity container.
		collectable.gameObject.Reparent(entityContainer);
		collectable.transform.localPosition = zInWorldPosition;
		collectable.SafeWidget = safeWidget;

		// This must run before Activate so the collectable sees its final RandomPosition value.
		bool nearSocket = ConsiderSockets( zInWorldPosition );

		collectable.RandomPosition = !nearSocket;
		collectable.Activate(zInWorldPosition);

		RegisterNewEntity(collectable);
	}

	public void MarkCollectableAsCollected(int zCollectableUid)
	{
		CollectableController collectable = FindEntityWithUid(zCollectableUid);
		collectable.MarkAsCollected();
	}

	public void PreAllocate()
	{
		// Each pass builds one of each globule type, so ten passes leave twenty inactive
		// controllers in the pool through DestroyEntity.
		int count = 10;
		List<CollectableController> toDestroy = new List<CollectableController>();

		for(int i = 0; i < count; i++)
		{
			CollectableController collectable = CollectableFactory.Build( eCollectableType.PRODUCTIVITY_GLOBULE, toDestroy );
			collectable.gameObject.Reparent(entityContainer);
			DestroyEntity(collectable);

			//Do the same thing for the security globule
			collectable = CollectableFactory.Build( eCollectableType.SECURITY_GLOBULE, toDestroy );
			collectable.gameObject.Reparent(entityContainer);
			DestroyEntity(collectable);
		}

	}

	private bool ConsiderSockets( Vector3 pos )
	{
		// This is the square of 100 units, compared with sqrMagnitude to avoid a square root; e.g.
		// a point 60 right of and 70 above a socket gives 3600 + 4900 = 8500, which counts as
		// near.
		float maxSqrDistance = 10000;		
		List<Vector3> socketPositions = SocketInfo.GetSocketPositions();

		foreach( Vector3 socketPos in socketPositions )
		{
			Vector3 diff = pos - socketPos;
			float sqrDistance = diff.sqrMagnitude;
			if( sqrDistance < maxSqrDistance)
			{
				UnityDebugLog.Log("Near Socket");
				return true;
			}
		}

		return false;
	}
}
