/*
 * Serves as the shared base for scroll and zoom controllers. It holds the world transform, a
 * helper dummy transform and the scroll bounds in NGUI units. Derived classes move the world
 * through SetLocalPosition or SetGlobalPosition; each raises OnWorldMovement with the interaction
 * type and then clamps the position to the bounds. The bounds depend on the world's scale and
 * background size, so RecomputeBounds must run again whenever either changes.
 */
using UnityEngine;

public class GameWorldInputController {

	public IListenableEvent<eScrollInteractionType> OnWorldMovement { get { return onWorldMovement; } }
	private SafeEvent<eScrollInteractionType> onWorldMovement = new SafeEvent<eScrollInteractionType>();

	/// <summary>
	/// Both providers must be assigned before RecomputeBounds, drag or zoom code runs.
	/// </summary>
	public IBackgroundInformationProvider BackgroundInformationProvider { protected get; set; }
	public IWorldCoordinateSystem WorldCoordinateSystem { protected get; set; }

	protected Transform gameWorldTransform;
	protected Transform dummyObjectTransform;

	/// <summary>
	/// This property is write-only, so a zoom controller can push the bounds it recomputed onto the
	/// scroll controller.
	/// </summary>
	public Rect ScrollBounds {
		set {
			scrollBoundsInNgui = value;
		}
	}

	protected float moveTimer;
	/// <summary>
	/// The delay is in seconds, counted by derived controllers before they start following the
	/// pointer.
	/// </summary>
	protected float moveTimeThreshold = 0.02f;

	protected Rect scrollBoundsInNgui = new Rect( 0, 0, 0, 0 );

	public void HandleBackgroundChanged ()
	{
		// The world is recentred before the bounds are recomputed, so the old offset cannot lie
		// outside the new range.
		gameWorldTransform.localPosition = Vector3.zero;
		RecomputeBounds();
	}

	protected void RecomputeBounds () 
	{
		// Width
		float screenWidthInPixels = UICamera.mainCamera.pixelWidth;
		
		float bgWidth = gameWorldTransform.localScale.x * BackgroundInformationProvider.BackgroundWidth;
		// The scroll range is how far the scaled background overhangs the design width. If it
		// overhangs by 400, x may range from -200 to 200.
		float scrollRangeX = bgWidth - GameConstants.NGUI_WIDTH;
		
		float bgToScreenScale = screenWidthInPixels / GameConstants.NGUI_WIDTH;
		
		// Height
		float screenHeightInWorld = UICamera.mainCamera.pixelHeight;
		// Pixels per NGUI unit are taken from the width and reused for height, turning the
		// screen's pixel height into NGUI units.
		float screenHeightInWorld2048 = screenHeightInWorld / bgToScreenScale;

		float bgHeight = gameWorldTransform.localScale.y * BackgroundInformationProvider.BackgroundHeight;
		float scrollRangeY = bgHeight - screenHeightInWorld2048;

		// A background smaller than the screen gets a range of zero, which pins that axis at 0.
		scrollRangeX = Mathf.Max( scrollRangeX, 0 );
		scrollRangeY = Mathf.Max( scrollRangeY, 0 );

		// The bounds are centred on the origin, spanning from minus half the range to plus half.
		scrollBoundsInNgui = new Rect(  -scrollRangeX / 2.0f,
									    -scrollRangeY / 2.0f,
								  		scrollRangeX,
								   		scrollRangeY );
	}
	
	protected void SetLocalPosition( Vector3 localpos, eScrollInteractionType zType )
	{
		// The event fires before clamping, even if the clamp leaves the world where it was.
		onWorldMovement.Trigger( zType );
		gameWorldTransform.localPosition = RestrictNguiPositionToBounds( localpos );
	}

	protected void SetGlobalPosition( Vector3 globalpos, eScrollInteractionType zType )
	{
		onWorldMovement.Trigger( zType );
		// The dummy shares the world's parent, so setting its global position and reading its
		// local position converts a global point into the parent's space.
		dummyObjectTransform.position = globalpos;
		Vector3 localpos = dummyObjectTransform.localPosition;
		
		gameWorldTransform.localPosition = RestrictNguiPositionToBounds( localpos );
	}

	protected Vector3 RestrictNguiPositionToBounds( Vector3 zNguiPosition )
	{
		zNguiPosition.x = Mathf.Clamp( zNguiPosition.x, scrollBoundsInNgui.xMin, scrollBoundsInNgui.xMax );
		zNguiPosition.y = Mathf.Clamp( zNguiPosition.y, scrollBoundsInNgui.yMin, scrollBoundsInNgui.yMax );
		return zNguiPosition;
	}
}
