/*
 * Computes a corrected local position that keeps a point or widget inside the bounds of the
 * attached UIWidget, without moving anything itself. Every MakeSafe variant reads the parent edges
 * from Widget's localCorners, which Awake caches. The variants differ in how the object's box is
 * measured: a bare point, a box centred on its position, its own corners, or another widget offset
 * by the first.
 */
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
public class SafeAreaWidget : MonoBehaviour {
	private UIWidget widget;
	public virtual UIWidget Widget {
		get {
			return this.widget;
		}
	}
	
	//------------------------------------------------------
	private void Awake() {

		// Awake must run before any MakeSafe call, since Widget is null until then.
		this.widget = GetComponent<UIWidget>();
		
	}
	
	public Vector2 MakeSafe( Vector2 pos ) {
		//Get parent container bounds.
		Vector3[] parentCorners = this.Widget.localCorners;
		
		// NGUI localCorners run bottom-left, top-left, top-right, bottom-right, so index 0 gives
		// left and bottom, 1 gives top and 2 gives right.
		float leftParentBound = parentCorners[0].x;
		float rightParentBound = parentCorners[2].x;
		float topParentBound = parentCorners[1].y;
		float botParentBound = parentCorners[0].y;
		
		
		//Check left.
		if (pos.x < leftParentBound) {
			pos.x = leftParentBound;
		}
		
		//Check right
		else if (pos.x > rightParentBound) {
			pos.x = rightParentBound;
		}
		
		//Check bottom.
		if (pos.y < botParentBound) {
			pos.y = botParentBound;
		}
		
		//Check top
		else if (pos.y > topParentBound) {
			pos.y = topParentBound;
		}
		
		return pos;
	}
	
	public Vector2 MakeSafe( UIWidget zWidget ) {
		Vector2 newPos = zWidget.transform.localPosition;
		
		//Get parent container bounds.
		Vector3[] parentCorners = this.Widget.localCorners;
		
		float leftParentBound = parentCorners[0].x;
		float rightParentBound = parentCorners[2].x;
		float topParentBound = parentCorners[1].y;
		float botParentBound = parentCorners[0].y;
		
		//Get our object corner bounds.
		float leftObjBound = zWidget.transform.localPosition.x - zWidget.width / 2 ;
		float rightObjBound = zWidget.transform.localPosition.x + zWidget.width / 2;
		float topObjBound = zWidget.transform.localPosition.y + zWidget.height/2;
		float botObjBound = zWidget.transform.localPosition.y - zWidget.height/2;
		
		//Check left.
		if (leftObjBound < leftParentBound) {
			newPos.x += (leftParentBound - leftObjBound);
		}
		
		//Check right
		else if (rightObjBound > rightParentBound) {
			newPos.x -= (rightObjBound - rightParentBound);
		}
		
		//Check bottom.
		if (botObjBound < botParentBound) {
			newPos.y += (botParentBound - botObjBound);
		}
		
		//Check top
		else if (topObjBound > topParentBound) {
			newPos.y -= (topObjBound - topParentBound);
		}

		return newPos;
	}
	
	public Vector2 MakeSafeCorners( UIWidget zWidget ) {
		Vector2 newPos = zWidget.transform.localPosition;
		
		//Get parent container bounds.
		Vector3[] parentCorners = this.Widget.localCorners;
		
		float leftParentBound = parentCorners[0].x;
		float rightParentBound = parentCorners[2].x;
		float topParentBound = parentCorners[1].y;
		float botParentBound = parentCorners[0].y;
		
		//Get our object corner bounds.
		Vector3[] corners = zWidget.localCorners;
		// localCorners are relative to the widget's own pivot, so adding its position gives edges
		// in the same space as localPosition, whatever the pivot.
		float leftObjBound = corners[0].x + (zWidget.transform.localPosition.x);
		float rightObjBound = corners[2].x + (zWidget.transform.localPosition.x);
		float topObjBound = corners[1].y + (zWidget.transform.localPosition.y);
		float botObjBound = corners[0].y + (zWidget.transform.localPosition.y);

		UnityDebugLog.Log("Anchors?  " + leftObjBound + ", " + rightObjBound + " , " + topObjBound + " , " + botObjBound, null);
		//Check left.
		if (leftObjBound < leftParentBound) {
			newPos.x += (leftParentBound - leftObjBound);
		}
		
		//Check right
		else if (rightObjBound > rightParentBound) {
			newPos.x -= (rightObjBound - rightParentBound);
		}
		
		//Check bottom.
		if (botObjBound < botParentBound) {
			newPos.y += (botParentBound - botObjBound);
		}
		
		//Check top
		else if (topObjBound > topParentBound) {
			newPos.y -= (topObjBound - topParentBound);
		}
		
		return newPos;
	}
	
	public Vector2 MakeSafeUsingOther( UIWidget zWidget, UIWidget zOther ) {
		Vector2 newPos = zWidget.transform.localPosition;
		
		//Get parent container bounds.
		Vector3[] parentCorners = this.Widget.localCorners;
		
		float leftParentBound = parentCorners[0].x;
		float rightParentBound = parentCorners[2].x;
		float topParentBound = parentCorners[1].y;
		float botParentBound = parentCorners[0].y;
		
		//Get our object corner bounds.
		float leftObjBound = zWidget.transform.localPosition.x + zOther.transform.localPosition.x - zOther.width / 2 ;
		float rightObjBound = zWidget.transform.localPosition.x + zOther.transform.localPosition.x + zOther.width / 2;
		float topObjBound = zWidget.transform.localPosition.y + zOther.transform.localPosition.y + zOther.height/2;
		float botObjBound = zWidget.transform.localPosition.y + zOther.transform.localPosition.y - zOther.height/2;
		
		bool adjustedForCalloutBound = false;
		// When zOther is taller than the safe area it cannot fit, so the vertical clamp uses the
		// screen height in NGUI units instead, kept 75 units inside each edge.
		if (zOther.height > this.Widget.height) {
			float screenWidth = UICamera.mainCamera.pixelWidth;
			float screenScale = screenWidth / GameConstants.NGUI_WIDTH;  // NGUI Specific
			float ourHeight = UICamera.mainCamera.pixelHeight;
			
			// Converts pixels to NGUI units by the width scale; pixelHeight 1536 at scale 2 gives
			// 768, so the padded range is -309 to 309.
			float actualHeight = ourHeight / screenScale;
			float minY = -actualHeight / 2;
			float maxY = actualHeight / 2;
			
			int CALLOUT_PADDING = 75;
			float bottomOffset = botObjBound - (minY + CALLOUT_PADDING);
			float topOffset = topObjBound - (maxY - CALLOUT_PADDING);
			// A negative bottomOffset means the box is below the padded floor; subtracting it
			// raises newPos.y by that amount.
			if (bottomOffset < 0) {
				newPos.y -= bottomOffset;				
				adjustedForCalloutBound = true;
			} else if (topOffset > 0) {
				newPos.y -= topOffset;
				adjustedForCalloutBound = true;
			}
		}
		
		//Check left.
		if (leftObjBound < leftParentBound) {
			newPos.x += (leftParentBound - leftObjBound);
		}
		
		//Check right
		else if (rightObjBound > rightParentBound) {
			newPos.x -= (rightObjBound - rightParentBound);
		}
		
		// Skips the parent's vertical clamp once the screen clamp moved y, so that correction is
		// not overridden.
		if (!adjustedForCalloutBound) {
			//Check bottom.
			if (botObjBound < botParentBound) {
				newPos.y += (botParentBound - botObjBound);
			}			
			//Check top
			else if (topObjBound > topParentBound) {
				newPos.y -= (topObjBound - topParentBound);
			}			
		}


		return newPos;
	}
}
