// Stand-in for NGUI 3.x UIRect: the base of widgets and panels, holding the four anchor points.
using System;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	//--------------------------------------------------
	// Anchor point: a target and its offsets, held as set; nothing is laid out.
	//--------------------------------------------------
	[Serializable]
	public class AnchorPoint
	{
		public Transform target;
		public float relative;
		public int absolute;

		public AnchorPoint()
		{
		}

		public AnchorPoint(float zRelative)
		{
			relative = zRelative;
		}

		public void Set(float zRelative, float zAbsolute)
		{
			relative = zRelative;
			absolute = Mathf.FloorToInt(zAbsolute + 0.5f);
		}
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint(1f);
}
