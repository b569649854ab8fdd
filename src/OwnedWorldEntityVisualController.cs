/*
 * Base for visual controllers tied to an owning entity. Owner is looked up on this object, then on
 * a parent, and cached. Its first lookup hooks Reset to the owner's OnReset, so Reset stays
 * unsubscribed until something reads Owner.
 */
using UnityEngine;

public abstract class OwnedWorldEntityVisualController<T> : MonoBehaviour, IWorldEntityVisualController where T : WorldEntity
{
	protected T Owner
	{
		get
		{
			if(cachedOwner == null)
			{
				cachedOwner = GetComponent<T>();
				if(cachedOwner == null)
				{
					cachedOwner = this.GetComponentOnParent<T>(false);
				}
				
				cachedOwner.OnReset.AddListener(Reset);
			}
			return cachedOwner;
		}
	}
	
	public virtual void UpdateDepth()
	{
	}
	
	public abstract void UpdateVisuals( float zDeltaTime );
	
	public abstract void UpdateLogic( float zDeltaTime );
	
	public abstract void Reset();
	
	private T cachedOwner;
}
