/*
 * Adds an owning entity to the animated controller. Owner is found on this object or a parent on
 * first access, and that first access also subscribes Reset, which clears the skeleton whenever
 * the owner resets.
 */
using UnityEngine;

public abstract class OwnedAnimatedEntityVisualController<T> : AnimatedEntityVisualController where T : WorldEntity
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
	
	private T cachedOwner;
	
	public virtual void Reset()
	{
		SkeletonAnimation.Clear();
		SkeletonAnimation.Reset();
	}

}
