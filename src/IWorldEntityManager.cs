/*
 * Updates world entities through separate update, post-update, visual and depth calls, can clear
 * them, and raises an event whose listeners receive a registered WorldEntity.
 */
using UnityEngine;

public interface IWorldEntityManager {
	void PostUpdateEntities( float zDeltaTime );
	void UpdateEntities( float zDeltaTime );
	void UpdateEntityVisuals( float zDeltaTime );
	void UpdateEntitiesDepths();
	void Clear();

	IListenableEvent< WorldEntity > OnEntityRegistered { get; }
}
