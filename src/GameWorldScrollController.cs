/*
 * Drags and auto-scrolls the world through a three-state machine stepped by UpdateState.
 * HandleStartDraggingWorld stores the touched world point as an anchor and enters DRAGGING. Once
 * moveTimeThreshold has passed, each frame raycasts the pointer onto the background collider and
 * moves the world so the anchor sits under the pointer. SetAutoScrollPoint sets a clamped target,
 * and AUTO_SCROLLING then eases toward it until the world is within 0.5 units. A drag ends on
 * release, when a zoom starts, or on an explicit stop call.
 */
using UnityEngine;

public class GameWorldScrollController : GameWorldInputController {

	private eState currentState = eState.READY_TO_DRAG;
	
	private Vector2 dragAnchorInWorld = new Vector2();
	/// <summary>
	/// The target is read only in AUTO_SCROLLING, and SetAutoScrollPoint sets it together with that
	/// state.
	/// </summary>
	private Vector3? autoScrollNguiPosition = null;

	public GameWorldScrollController( Transform zGameWorldTransform ) 
	{
		gameWorldTransform = zGameWorldTransform;
		
		GameObject go = new GameObject();
		go.name = "GameWorldScrollControllerDummyObject";
		
		dummyObjectTransform = go.transform;
		dummyObjectTransform.parent = gameWorldTransform.parent;
	}

	public void UpdateState( float zDeltaTime )
	{
		switch ( currentState )
		{
		case eState.READY_TO_DRAG:
			break;
			
		case eState.DRAGGING:
			// moveTimer is zeroed at drag start, so the world does not follow the pointer for the
			// first moveTimeThreshold seconds.
			moveTimer += zDeltaTime;
			
			if ( moveTimer > moveTimeThreshold )
			{
				RefreshDragPosition();
			}
			break;
			
		case eState.AUTO_SCROLLING:
			RefreshAutoScroll( zDeltaTime );
			break;
			
		default:
			Debug.LogError( "unrecognised state " + currentState );
			break;
		}
	}
	
	public void SetAutoScrollPoint( Vector2 zInWorldPosition )
	{
		// To centre a world point, the world must sit at that point negated and scaled: (100, 50)
		// at scale 2 gives a target of (-200, -100) before clamping.
		Vector2 localPosAt1 = Vector2.Scale( zInWorldPosition, (Vector2)gameWorldTransform.localScale );
		autoScrollNguiPosition = RestrictNguiPositionToBounds( -localPosAt1 );
		currentState = eState.AUTO_SCROLLING;
	}
	
	public void HandleStartDraggingWorld( WorldInputEvent zEvent )
	{
		// A new drag is ignored while dragging or auto-scrolling, so a touch cannot cut into an
		// auto-scroll.
		if ( currentState != eState.READY_TO_DRAG )
		{
			return;
		}
		moveTimer = 0.0f;

		Vector2 position = zEvent.positionInWorld;

		Log( "STart dragging: " + zEvent.positionInWorld );
		
		dragAnchorInWorld = position;
		currentState = eState.DRAGGING;

		DisablePhysics();
	}

	public void HandleStartZoomingWorld( WorldMultipleInputEvent zEvent )
	{
		// Starting a pinch ends any drag, so the two controllers do not move the world at once.
		HandleStopDraggingWorld();
	}
	
	public void HandleStopDraggingWorld()
	{
		Log( "Stop Draggin" );
		// The state is reset unconditionally, so this also cancels an auto-scroll.
		currentState = eState.READY_TO_DRAG;

		EnablePhysics();
	}
	
	private void RefreshAutoScroll( float zDeltaTime )
	{
		float boundary = 0.5f;

		Vector2 dist = (Vector2)autoScrollNguiPosition.Value - (Vector2)gameWorldTransform.localPosition;
		
		if ( dist.magnitude < boundary )
		{
			currentState = eState.READY_TO_DRAG;
		}
		else
		{
			// Each frame moves 5% of the remaining distance: from 100 units away the steps are 5,
			// then 4.75, and so on, until the distance drops under 0.5.
			Vector3 t = Vector2.Lerp( Vector2.zero, dist, 0.05f );
			Vector3 pos = gameWorldTransform.localPosition;
			pos += t;
			SetLocalPosition( pos, eScrollInteractionType.AUTO );
		}
	}
	
	private void RefreshDragPosition()
	{
		// With several touches the frame is skipped but the drag stays active, leaving the pinch
		// to the zoom controller.
		if ( Input.touchCount > 1 )
		{
			return;
		}
		
		// The mouse button takes priority over touch; with neither held, the drag ends.
		if ( Input.GetMouseButton( 0 ) )
		{
			RefreshDragWithScreenPosition( Input.mousePosition );
		}
		else if (Input.touchCount > 0)
		{
			RefreshDragWithScreenPosition(Input.GetTouch(0).position);
		}
		else
		{
			HandleStopDraggingWorld();
		}
	}
	
	protected void RefreshDragWithScreenPosition( Vector2 zScreenPosition )
	{
		Ray r = UICamera.mainCamera.ScreenPointToRay( zScreenPosition );
		RaycastHit hit;
		
		Collider col = BackgroundInformationProvider.Collider;
		
		// If the pointer misses the background collider, the world does not move that frame.
		if ( col.Raycast( r, out hit, float.PositiveInfinity ))
		{
			Vector3 positionOfTouch = hit.point;
			Vector3 dragAnchorInGlobal = WorldCoordinateSystem.InWorldToGlobal( dragAnchorInWorld );
			// diff is how far the pointer lies from the anchor's current global position; adding
			// it to the world's position brings the anchor under the pointer.
			Vector3 diff = positionOfTouch - dragAnchorInGlobal;
			
			Vector3 newpos = ( gameWorldTransform.position + diff );

			// RefreshDragPosition calls this only while DRAGGING, so that path always reports
			// MANUAL.
			if ( currentState != eState.AUTO_SCROLLING )
			{
				SetGlobalPosition( newpos, eScrollInteractionType.MANUAL );
			}
			else
			{
				SetGlobalPosition( newpos, eScrollInteractionType.AUTO );
			}
		}
	}
	
	void Log( object input ) {
	}

	// *************************************
	// PHYSICS..
	// *************************************

	void DisablePhysics () {
	}
	
	void EnablePhysics () {
	}

	private enum eState
	{
		READY_TO_DRAG,
		DRAGGING,
		AUTO_SCROLLING
	};
}
