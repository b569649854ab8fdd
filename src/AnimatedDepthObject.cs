/*
 * Passes depth changes to a skeleton animation found among the object's children, inactive ones
 * included. The lookup is lazy, so ChangeDepth works even when it is called before Start.
 */
using UnityEngine;

public class AnimatedDepthObject : DynamicEntityDepthObject
{
	private NGUISkeletonAnimation animatedSprite;
	private bool initialised;
	
	public override void Start() {
		base.Start();

		EnsureInitialised();
	}
	
	private void EnsureInitialised() {
		if( initialised ) {
			return;
		}
		initialised = true;

		animatedSprite = gameObject.GetComponentInChildren<NGUISkeletonAnimation>( true );
	}
	
	public override void ChangeDepth(int zCurrentDepth) {
		EnsureInitialised();
		
		// Without an animation child, depth changes are ignored.
		if( animatedSprite != null ) {
			animatedSprite.depthOffset = zCurrentDepth;
		}
	}
}
