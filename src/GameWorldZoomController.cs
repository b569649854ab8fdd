/*
 * Pinch-zooms the world with two touches. HandleStartZoomingWorld records both touch points, their
 * midpoint, and the world's scale and position as anchors, then enters ZOOMING. After
 * moveTimeThreshold, each refresh scales the world by the ratio of the current finger spread to
 * the anchored spread and moves it by the midpoint's shift. It then re-anchors on the current
 * values, so every step is relative to the previous one. Fewer than two touches ends the zoom, and
 * recomputed bounds are passed to the scroll controller.
 */
using UnityEngine;

public class GameWorldZoomController : GameWorldInputController {

	private eState currentState = eState.READY_TO_ZOOM;

	/// <summary>
	/// These anchors hold the previous zoom step and are overwritten at the end of every refresh.
	/// </summary>
	private Vector2 zoomAnchorGlobal0 = new Vector2();
	private Vector2 zoomAnchorGlobal1 = new Vector2();
	private Vector3 zoomAnchorScale = new Vector3();
	private Vector3 zoomAnchorMidpointGlobal = new Vector3();
	private Vector3 zoomAnchorPos = new Vector3();
	
	public GameWorldScrollController ScrollControl { get; set; }

	public GameWorldZoomController( Transform zGameWorldTransform ) 
	{
		gameWorldTransform = zGameWorldTransform;

		GameObject go = new GameObject();
		go.name = "GameWorldZoomControllerDummyObject";

		dummyObjectTransform = go.transform;
		dummyObjectTransform.parent = gameWorldTransform.parent;
	}

	public void UpdateState( float zDeltaTime )
	{
		switch ( currentState )
		{
		case eState.READY_TO_ZOOM:
			break;
			
		case eState.ZOOMING:
			moveTimer += Time.deltaTime;
			
			if ( moveTimer > moveTimeThreshold )
			{
				RefreshZoom();
			}
			break;
		default:
			Debug.LogError( "unrecognised state " + currentState );
			break;
		}
	}

	public void HandleStartZoomingWorld( WorldMultipleInputEvent zEvent ) {
	
		// Repeated start events during a pinch are ignored, which keeps the original anchors.
		if ( currentState != eState.READY_TO_ZOOM )
		{
			return;
		}
		moveTimer = 0.0f;

		// The event must carry at least two screen positions.
		zoomAnchorGlobal0 = WorldCoordinateSystem.InScreenToGlobal( zEvent.positionsOnScreen[0] );
		zoomAnchorGlobal1 = WorldCoordinateSystem.InScreenToGlobal( zEvent.positionsOnScreen[1] );
		zoomAnchorMidpointGlobal = (Vector3)( zoomAnchorGlobal0 + zoomAnchorGlobal1 ) / 2.0f;
		zoomAnchorScale = gameWorldTransform.localScale;
		zoomAnchorPos = gameWorldTransform.position;

		Log( "Start: " + zoomAnchorGlobal0 + ", " + zoomAnchorGlobal1 );
		currentState = eState.ZOOMING;
	}

	public void HandleStopZoomingWorld()
	{
		currentState = eState.READY_TO_ZOOM;
	}

	private void RefreshZoom() {

		if ( Input.touchCount > 1 ) {
			RefreshZoomWithScreenPositions(Input.touches[0].position, Input.touches[1].position);	
		}
		else
		{
			Log( "Stop zooming" );
			HandleStopZoomingWorld();
		}	
		
	}

	private void RefreshZoomWithScreenPositions( Vector2 zScreenPosition0, Vector2 zScreenPosition1 ) 
	{
		Log( "refresh: " + zScreenPosition0 + " .... " + zScreenPosition1 );

		Vector2 global0 = WorldCoordinateSystem.InScreenToGlobal( zScreenPosition0 );
		Vector2 global1 = WorldCoordinateSystem.InScreenToGlobal( zScreenPosition1 );
		
		Vector2 oldvec = zoomAnchorGlobal0 - zoomAnchorGlobal1;
		float oldDist = oldvec.magnitude;
		
		Vector2 newvec = global0 - global1;
		float newDist = newvec.magnitude;
		
		// With an anchor scale of 1 and fingers moving from 100 apart to 120 apart, the scale is
		// 1.2 before clamping.
		float scale = zoomAnchorScale.x * newDist / oldDist;
		
		float maxScale = GameConstants.MAX_ZOOM * GameWorld.scaleFactor;
		float minScale = GameWorld.minScaleFactor;

		scale = Mathf.Clamp(scale, minScale, maxScale);
		
		Vector3 scalevec = new Vector3( scale, scale, scale );
		
		Vector3 newmidpoint = (Vector3)( global0 + global1 ) / 2.0f;
		
		// Scale is applied and bounds are recomputed before moving, so SetGlobalPosition clamps
		// against the limits for the new scale.
		gameWorldTransform.localScale = scalevec;
		RecomputeBounds();
		
		// Only the midpoint's movement shifts the world, so a two-finger pan also scrolls it.
		Vector3 diffThroughScaling = newmidpoint - zoomAnchorMidpointGlobal;
		Vector3 newpos = zoomAnchorPos + diffThroughScaling;
		
		SetGlobalPosition( newpos, eScrollInteractionType.MANUAL );
		// ScrollControl must be set, so dragging uses the same bounds as zooming.
		ScrollControl.ScrollBounds = scrollBoundsInNgui;

		zoomAnchorGlobal0 = global0;
		zoomAnchorGlobal1 = global1;
		zoomAnchorMidpointGlobal = newmidpoint;
		// The anchors are read back from the transform, so they hold the clamped position actually
		// applied.
		zoomAnchorScale = gameWorldTransform.localScale;
		zoomAnchorPos = gameWorldTransform.position;
	}

	/// <summary>
	/// The screen point is projected onto the background collider. On a miss, the method returns
	/// false with hitPos at zero; on a hit, z is dropped.
	/// </summary>
	private bool RayCast( Vector2 position, out Vector2 hitPos )
	{	
		hitPos = Vector2.zero;
		Ray r = UICamera.mainCamera.ScreenPointToRay( position );
		RaycastHit hit;
		
		Collider col = BackgroundInformationProvider.Collider;
		
		if ( col.Raycast( r, out hit, float.PositiveInfinity ))
		{
			hitPos = hit.point;
			return true;
		}
		
		return false;
	}

	void Log( object output ) {
	}
	
	private enum eState
	{
		READY_TO_ZOOM,
		ZOOMING,
	};
}
