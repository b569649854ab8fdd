/*
 * Base for every entity in the world. Each entity gets an id at construction and gathers its
 * visual controllers in Awake. It forwards the logic, visuals and depth update passes to those
 * controllers in array order. NGUI click and press messages become tap and press events carrying
 * the id. Destroy notifies listeners without destroying the GameObject.
 */
using UnityEngine;

public abstract class WorldEntity : MonoBehaviour
{
	private int uniqueId;
	protected IWorldEntityVisualController[] visualControllers;

	#region private variables

	private  SafeEvent<WorldEntityEvent> onTappedEvent = new SafeEvent<WorldEntityEvent>();
	private  SafeEvent<WorldEntityEvent> onPressedEvent = new SafeEvent<WorldEntityEvent>();
	protected SafeEvent onReset = new SafeEvent();
	public SafeEvent<WorldEntity> onDestroyed = new SafeEvent<WorldEntity>();
	
	#endregion
	
	
	public IListenableEvent<WorldEntityEvent> OnTapped{get{return onTappedEvent;}}
	public IListenableEvent<WorldEntityEvent> OnPressed{get{return onPressedEvent;}}
	public IListenableEvent OnReset {get {return onReset;}}
	public IListenableEvent<WorldEntity> OnDestroyed {get {return onDestroyed;}}
	
	protected WorldEntity()
	{
		// The id is assigned in the constructor, so it exists before Awake and stays the same when
		// a pooled entity is reused.
		uniqueId = SimpleUid.NewUid;
	}
		
	public GameObject PrefabOrigin { get; set; }

	public int UniqueId { get { return uniqueId; } }
	
	public abstract bool IsReadyForRemoval { get; }
	
	protected virtual void Awake()
	{
		// The update methods depend on this array, so they must not run before Awake.
		visualControllers = gameObject.GetComponentInterfacesInChildren<IWorldEntityVisualController>();
	}
	
	public virtual void UpdateVisualsLogic( float zDeltaTime )
	{
		foreach(IWorldEntityVisualController visualController in visualControllers)
		{
			visualController.UpdateLogic(zDeltaTime);
		}
	}
	
	public virtual void UpdateVisuals( float zDeltaTime )
	{
		foreach(IWorldEntityVisualController visualController in visualControllers)
		{
			visualController.UpdateVisuals(zDeltaTime);
		}
	}
	
	public virtual void UpdateDepth()
	{
		foreach(IWorldEntityVisualController visualController in visualControllers)
		{
			visualController.UpdateDepth();
		}
	}
	
	#region Tap response
	
	private void OnClick()
	{
		WorldEntityEvent worldEvent = new WorldEntityEvent(uniqueId);
		onTappedEvent.Trigger(worldEvent);
	}
	
	private void OnPress( bool zPress )
	{
		// Only the press-down half fires; the release is ignored.
		if(zPress)
		{
			WorldEntityEvent worldEvent = new WorldEntityEvent(uniqueId);
			onPressedEvent.Trigger(worldEvent);
		}
	}
	
	
	#endregion

	public void Destroy()
	{
		onDestroyed.Trigger(this);
		// Listeners are dropped after firing, so a later Destroy notifies nobody.
		OnDestroyed.RemoveAllListeners();
	}
}
