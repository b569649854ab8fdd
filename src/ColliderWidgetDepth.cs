/*
 * Keeps this object's widget at the same depth as a serialized target widget. It copies the depth
 * at Start, then again in any frame where the two differ.
 */
using UnityEngine;

public class ColliderWidgetDepth : MonoBehaviour {
	[SerializeField]
	private UIWidget targetWidget;
	private UIWidget thisWidget;
	
	public UIWidget Target{ get{ return targetWidget; } }
	
	void Start()
	{
		thisWidget = GetComponent<UIWidget>();
		thisWidget.depth = targetWidget.depth;
	}
	
	void Update()
	{
		if( thisWidget.depth != targetWidget.depth )
		{
			thisWidget.DodgyDepth = targetWidget.depth;
		}
	}
}
