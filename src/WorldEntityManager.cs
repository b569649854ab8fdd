/*
 * Base for managers that own a list of world entities of one type, kept under a shared container
 * object. Subclasses add entities through RegisterNewEntity, which feeds each entity's tap and
 * press into manager-wide events. Each frame, callers run UpdateEntities to drop entities flagged
 * for removal, and also run the visual, post-update and depth passes over the list in order.
 * Lookups are linear scans by UniqueId.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections.ObjectModel;

public abstract class WorldEntityManager<T> : IWorldEntityManager where T : WorldEntity {

	
	protected GameObject entityContainer;
	

	private SafeEvent<WorldEntityEvent> onEntityTappedEvent = new SafeEvent<WorldEntityEvent>();
	public IListenableEvent<WorldEntityEvent> OnEntityTapped {
		get { return onEntityTappedEvent; }
	}
	
	private SafeEvent<WorldEntityEvent> onEntityPressedEvent = new SafeEvent<WorldEntityEvent>();
	public IListenableEvent<WorldEntityEvent> OnEntityPressed {
		get { return onEntityPressedEvent; }
	}
	
	private SafeEvent<WorldEntity> onEntityRegistered = new SafeEvent<WorldEntity>();
	public IListenableEvent<WorldEntity> OnEntityRegistered {
		get { return onEntityRegistered; }
	}
	

	protected List<T> entityList = new List<T>();
	public ReadOnlyCollection<T> AllEntities {
		get {
			// This is a read-only wrapper over the live list, so later registrations and removals
			// show through it.
			return entityList.AsReadOnly();
		}
	}

	protected WorldEntityManager(GameObject zEntityContainer) {
		this.entityContainer = zEntityContainer;
	}
	
	public virtual void Clear() {
		foreach (T entity in entityList) {
			UnityEngine.Object.Destroy(entity.gameObject);
		}
		
		entityList.Clear();
	}

	public virtual void UpdateEntityVisuals(float zDeltaTime) {
		{BeginSample("_EntityManager_UpdateEntityVisuals");}
		
		foreach (T entity in entityList) {
			entity.UpdateVisuals(zDeltaTime);
		}
		
		{EndSample();}
	}
	public virtual void UpdateEntities(float zDeltaTime) {
		{BeginSample("_EntityManager_RemoveExpired");}
		
		RemoveExpiredEntities();
		
		{EndSample();}
	}
	
	public virtual void PostUpdateEntities(float zDeltaTime) {
		{BeginSample("_EntityManager_PostFixedUpdateEntities");}
		
		foreach (T entity in entityList) {
			entity.UpdateVisualsLogic(zDeltaTime);
		}
		
		{EndSample();}
	}
	
	public virtual void UpdateEntitiesDepths() {
		{BeginSample("_EntityManager_UpdateEntitiesDepth");}
		
		foreach (T entity in entityList) {
			entity.UpdateDepth();
		}
		
		{EndSample();}
	}
	
	public UnityEngine.Vector2 GetEntityPosition(int zEntityUid) {
		// The lookup returns null for an unknown uid, so this throws unless HasEntity is true.
		return FindEntityWithUid(zEntityUid).transform.GetLocalPosition2D();
	}
	
	public bool HasEntity(int zEntityUid) {
		return FindEntityWithUid(zEntityUid) != null;
	}
	
	protected void RegisterNewEntity(T zNewEntity) {
		entityList.Add(zNewEntity);
		// Relaying the entity's events lets listeners subscribe once on the manager. Visuals and
		// depth are set at once, with zero elapsed time, so the new entity starts in step before
		// draw calls are rebuilt.
		zNewEntity.OnTapped.AddListener(onEntityTappedEvent.Trigger);
		zNewEntity.OnPressed.AddListener(onEntityPressedEvent.Trigger);
		zNewEntity.UpdateVisuals(0);
		zNewEntity.UpdateDepth();
		GamePanel.RebuildAllDrawCalls();

		onEntityRegistered.Trigger(zNewEntity);
	}
	
	protected void RemoveEntityWithUid(int zEntityUid) {
		T entity = FindEntityWithUid(zEntityUid);
		
		entityList.Remove(entity);
		// The entity's own Destroy runs first. DestroyEntity then removes the GameObject, and
		// subclasses can override how it goes.
		entity.Destroy();
		
		DestroyEntity(entity);
	}

	protected virtual void DestroyEntity(T entity) {
		UnityEngine.Object.Destroy(entity.gameObject);
	}

	protected T FindEntityWithUid(int zUid) {
		foreach (T entity in entityList) {
			if (entity.UniqueId == zUid) {
				return entity;
			}
		}
		
		return null;
	}

	protected bool EntityExists(int zUid) {
		return entityList.Exists(p => p.UniqueId == zUid);
	}
	
	private void RemoveExpiredEntities() {
		// Removals are gathered into a separate list first, because RemoveEntityWithUid changes
		// entityList and it can't change while being enumerated.
		List<T> entitiesToRemove = entityList.FindAll(p => p.IsReadyForRemoval);
		foreach (T entity in entitiesToRemove) {
			RemoveEntityWithUid(entity.UniqueId);
		}
	}
	
	private void BeginSample(string sample) {
		
		
	}
	
	private void EndSample() {
		
	}
	
}
