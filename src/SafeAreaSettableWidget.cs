/*
 * Safe-area widget whose Widget is resized to match a target widget's size plus offsets set in the
 * inspector, and recentred at its local origin.
 */
using UnityEngine;

public class SafeAreaSettableWidget : SafeAreaWidget
{
	[SerializeField]
	private int verticalOffset;
	
	[SerializeField]
	private int horizontalOffset;
	
	private UIWidget targetwidget;

	public void SetWidget(UIWidget zWidget)
	{
		targetwidget = zWidget;

		// The size is copied once; later changes to the target widget are not followed.
		SetDimensions(targetwidget.width, targetwidget.height);
	}

	/// <summary>
	/// Sizes are truncated before the offsets are added: a width of 200.9 with a horizontal offset
	/// of 20 gives 220.
	/// </summary>
	public void SetDimensions(float width, float height)
	{
		Widget.transform.localPosition = Vector3.zero;
		Widget.height = (int)height + verticalOffset;
		Widget.width = (int)width + horizontalOffset;
	}
}
