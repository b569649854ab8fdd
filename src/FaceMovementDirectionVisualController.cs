/*
 * Flips a chosen transform horizontally so an entity faces the way it moves along x, using
 * CurrentPosition and NextPosition. Subclasses override both; their defaults return zero, so the
 * base class never flips anything.
 */
using UnityEngine;

public class FaceMovementDirectionVisualController<T> : OwnedWorldEntityVisualController<T> where T : WorldEntity
{
	[SerializeField]
	Transform trasnformToFlip;
	
	public override void UpdateLogic(float zDeltaTime)
	{
		RefreshDirection(zDeltaTime);
	}
	
	public override void UpdateVisuals(float zDeltaTime)
	{
	}
	
	public override void Reset()
	{
	}

	public virtual Vector2 CurrentPosition
	{
		get
		{
			return Vector2.zero;
		}
	}

	public virtual Vector2 NextPosition
	{
		get
		{
			return Vector2.zero;
		}
	}

	private void RefreshDirection(float zDeltaTime)
	{
		Vector2 currentPos = CurrentPosition;
		Vector2 nextPos = NextPosition;
		
		Vector2 movement = nextPos - currentPos;
		
		float xMovement = movement.x;
		
		eDirection newDirection = xMovement > 0 ? eDirection.RIGHT : eDirection.LEFT;
		
		const float MOVEMENT_VELOCITY_THRESHOLD = 5;
		// The threshold scales with frame time at 5 units per second, e.g. 0.1 units at a delta of
		// 0.02, so tiny movements do not flip the sprite.
		if(Mathf.Abs(xMovement) >= MOVEMENT_VELOCITY_THRESHOLD * zDeltaTime)
		{
			eDirection skeletonCurrentDirection = GetDirectionFromLocalScaleX(trasnformToFlip.localScale.x);
			if(newDirection != skeletonCurrentDirection)
			{
				trasnformToFlip.localScale = Vector3.Scale(trasnformToFlip.localScale, new Vector3(-1, 1, 1));
			}
		}
	}
	
	private static eDirection GetDirectionFromLocalScaleX(float zLocalScaleX)
	{
		// A positive x scale is treated as facing left and a negative one as facing right.
		return zLocalScaleX > 0 ? eDirection.LEFT : eDirection.RIGHT;
	}
	
	private enum eDirection
	{
		LEFT,
		RIGHT
	}
}
