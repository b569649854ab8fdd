// Stand-in for NGUI 3.x UIWidget: colour, depth and size held as values; nothing is drawn.
using UnityEngine;

public class UIWidget : UIRect
{
	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	// The project's NGUI copy added this setter; it sets the depth.
	public int DodgyDepth
	{
		set { depth = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { mWidth = value; }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = value; }
	}

	public void SetDimensions(int zWidth, int zHeight)
	{
		mWidth = zWidth;
		mHeight = zHeight;
	}

	//--------------------------------------------------
	// Corners in local space around the centre pivot: bottom-left, top-left, top-right, bottom-right.
	//--------------------------------------------------
	public Vector3[] localCorners
	{
		get
		{
			float x0 = -0.5f * mWidth;
			float y0 = -0.5f * mHeight;
			float x1 = x0 + mWidth;
			float y1 = y0 + mHeight;
			return new Vector3[]
			{
				new Vector3(x0, y0, 0f),
				new Vector3(x0, y1, 0f),
				new Vector3(x1, y1, 0f),
				new Vector3(x1, y0, 0f)
			};
		}
	}

	// The panel on this object or the nearest parent, or null.
	public UIPanel panel
	{
		get
		{
			Transform current = transform;
			while (current != null)
			{
				UIPanel found = current.GetComponent<UIPanel>();
				if (found != null)
				{
					return found;
				}
				current = current.parent;
			}
			return null;
		}
	}

	// Nothing is drawn, so there is no collider size to fit.
	public void ResizeCollider()
	{
	}
}
