/*
 * Zooms the world about the mouse pointer. The new uniform scale is clamped, and the code measures
 * how the point under the cursor drifts in the world's local space when the scale changes. The
 * world is then shifted by that drift, and the recomputed bounds are handed to the scroll
 * controller.
 */
using UnityEngine;

public class GameWorldMouseWheelZoomController : GameWorldInputController
{
	public GameWorldScrollController ScrollControl { get; set; }

	private float zoomSpeed = 1.0f;

	public GameWorldMouseWheelZoomController( Transform zGameWorldTransform ) 
	{
		gameWorldTransform = zGameWorldTransform;
		
		GameObject go = new GameObject();
		go.name = "GameWorldMouseWheelZoomControllerDummyObject";
		
		dummyObjectTransform = go.transform;
		// The dummy is parented beside the world, so its local position is in the same space as
		// the world's.
		dummyObjectTransform.parent = gameWorldTransform.parent;
	}

	public void UpdateState( float zDeltaTime )
	{
	}
	
	private void Zoom( float delta )
	{
		// Zoom is additive and reads only the x scale, which assumes uniform scale: delta 0.5 at
		// speed 1 adds 0.5.
		float newscale = gameWorldTransform.localScale.x + delta * zoomSpeed;

		float maxScale = GameConstants.MAX_ZOOM * GameWorld.scaleFactor;
		float minScale = GameWorld.minScaleFactor;

		newscale = Mathf.Clamp(newscale, minScale, maxScale);
		
		Vector3 scale = new Vector3(newscale, newscale, newscale);
		
		Vector2 screenpos = Input.mousePosition;
		Vector3 oldTouchPositionInWorld = WorldCoordinateSystem.InScreenToGlobal(screenpos);
		// The cursor point in the world's local space is measured before and after scaling; the
		// difference is the drift to cancel.
		Vector3 beforeScaleTouchPos = gameWorldTransform.InverseTransformPoint(oldTouchPositionInWorld);
		
		gameWorldTransform.localScale = scale;
		
		Vector3 newTouchPositionInWorld = WorldCoordinateSystem.InScreenToGlobal(screenpos);
		Vector3 afterScaleTouchPos = gameWorldTransform.InverseTransformPoint(newTouchPositionInWorld);
		
		// Bounds are recomputed before moving, so the clamp uses the limits for the new scale.
		RecomputeBounds();
		
		Vector3 localshift = (afterScaleTouchPos - beforeScaleTouchPos);
		Vector3 newlocalPos = gameWorldTransform.localPosition + localshift;
		SetLocalPosition(newlocalPos, eScrollInteractionType.MANUAL);
		// ScrollControl must be set, or this line throws.
		ScrollControl.ScrollBounds = scrollBoundsInNgui;
	}

	void Log( object output ) {
		UnityDebugLog.Log( "GameWorldMouseZoomController: " + output, null );
	}
}
