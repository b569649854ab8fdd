/*
 * Drives a skeleton animation found among its children. The game loop calls UpdateVisuals and
 * UpdateDepth, which advance the skeleton and update its depth only while it is active in the
 * hierarchy. Subclasses use the Ensure helpers to request an animation, loop flag, skin,
 * attachment, facing or visibility. Most of these helpers compare against the skeleton's current
 * state first, so they can be called every frame and only touch the skeleton when something
 * differs.
 */
using UnityEngine;

public class AnimatedEntityVisualController : MonoBehaviour, IWorldEntityVisualController
{
	
	
	protected NGUISkeletonAnimation SkeletonAnimation
	{
		get
		{
			// Looks the skeleton up lazily, including inactive children, and caches the first
			// match; while nothing is found the lookup repeats on every access.
			if(cachedSkeletonAnimation == null)
			{
				cachedSkeletonAnimation = this.GetComponentInChildren<NGUISkeletonAnimation>(true);
			}
			
			return cachedSkeletonAnimation;
		}
	}
	
	protected bool CurrentAnimationHasFinished
	{
		get
		{
			// Only track 0 is checked, and an empty track counts as finished.
			var trackEntry = SkeletonAnimation.state.GetCurrent(0);
			if(trackEntry == null)
			{
				return true;
			}
			else
			{
				return trackEntry.time >= trackEntry.endTime;
			}
		}
	}
	
	private NGUISkeletonAnimation cachedSkeletonAnimation;
	
	public virtual void UpdateLogic(float zDeltaTime)
	{
		
	}
	
	public virtual void UpdateVisuals(float zDeltaTime)
	{
		// activeInHierarchy also skips the update when a parent is disabled, not only when the
		// skeleton object itself is.
		if(SkeletonAnimation.gameObject.activeInHierarchy)
		{
			SkeletonAnimation.DoUpdate(zDeltaTime);
		}
	}
	
	public virtual void UpdateDepth()
	{
		if(SkeletonAnimation.gameObject.activeInHierarchy)
		{
			SkeletonAnimation.DepthUpdate();
		}
	}
	
	public void SetSkeletonColour(Color zColour)
	{
		SkeletonAnimation.tintColor = zColour;
	}
	
	protected void SampleAnimation(string zAnimationName)
	{
		// Skips resampling when the name already matches; ForceSampleAnimation re-poses even with
		// the same name.
		if(SkeletonAnimation.animationName != zAnimationName)
		{
			SkeletonAnimation.SampleAnimation(zAnimationName);
		}
	}
	
	protected void ForceSampleAnimation(string zAnimationName)
	{
		SkeletonAnimation.SampleAnimation(zAnimationName);
	}
	
	protected void EnsureAnimationPlaying(string zAnimationName, bool zShouldLoop)
	{
		if(SkeletonAnimation.animationName != zAnimationName)
		{
			SkeletonAnimation.ForcePlayAnimation(zAnimationName);
		}
		if(SkeletonAnimation.loop != zShouldLoop)
		{
			SkeletonAnimation.SetLoop(zShouldLoop);
		}
	}
	
	protected void EnsureSkinSet(string zSkinName)
	{
		if(SkeletonAnimation.skeleton.Skin == null || SkeletonAnimation.skeleton.Skin.name != zSkinName)
		{
			SkeletonAnimation.skeleton.SetSkin(zSkinName);
			// Slots are reset after a skin change so each slot picks up its default attachment
			// from the new skin.
			SkeletonAnimation.skeleton.SetSlotsToSetupPose();
		}
	}
	
	protected void EnsureAttachmentSet(string zAttachmentName, string zValue)
	{
		SkeletonAnimation.skeleton.SetAttachment(zAttachmentName, zValue);
	}
	
	protected void EnsureVisualsSwitchedOff()
	{
		if(SkeletonAnimation.gameObject.activeSelf)
		{
			SkeletonAnimation.gameObject.SetActive(false);
		}
	}
	
	protected void EnsureVisualsSwitchedOn()
	{
		if(!SkeletonAnimation.gameObject.activeSelf)
		{
			SkeletonAnimation.gameObject.SetActive(true);
		}
	}
	public void ForceAnimationPlay(string zAnimationName)
	{
		SkeletonAnimation.ForcePlayAnimation(zAnimationName);
	}
	
	protected void EnsureScaleXMatchesSign(int zDesiredScaleXSign)
	{
		Transform skeletonTransform = SkeletonAnimation.transform;
		// Mathf.Sign returns 1 for zero, so a desired sign of 0 counts as positive; e.g. scale x
		// -2 with desired sign 1 becomes 2.
		if(Mathf.Sign(skeletonTransform.localScale.x) != Mathf.Sign(zDesiredScaleXSign))
		{
			skeletonTransform.localScale = Vector3.Scale(skeletonTransform.localScale, new Vector3(-1, 1, 1));
		}
	}
}
