using UnityEngine;

/// <summary>
/// Marks the point of an object whose height sets its draw order: GameWorldDepthManager draws
/// objects lower in the world in front of those above them. This base moves the widgets below it
/// by the depth it is given, each keeping its own depth as an offset; AnimatedDepthObject moves a
/// skeleton instead.
/// </summary>
public class DynamicEntityDepthObject : MonoBehaviour
{
	private UIWidget[] widgets;
	private int[] widgetDepths;
	private bool widgetsFound;
	
	public virtual void Start() {
		GameWorldDepthManager.Register( this );
	}
	
	public virtual void ChangeDepth(int zCurrentDepth) {
		// May be called before Start, when the object is placed and estimated in the same frame it
		// is created.
		EnsureWidgetsFound();
		
		for( int i = 0; i < widgets.Length; ++i ) {
			widgets[i].depth = widgetDepths[i] + zCurrentDepth;
		}
	}
	
	private void EnsureWidgetsFound() {
		if( widgetsFound ) {
			return;
		}
		widgetsFound = true;
		
		widgets = gameObject.GetComponentsInChildren<UIWidget>( true );
		widgetDepths = new int[widgets.Length];
		for( int i = 0; i < widgets.Length; ++i ) {
			widgetDepths[i] = widgets[i].depth;
		}
	}
	
	private void OnDestroy() {
		GameWorldDepthManager.Unregister( this );
	}
}
