using UnityEngine;

/// <summary>
/// ScalingSprite's sideways twin: sets the sprite's width, not its height, as a share of maxWidth.
/// </summary>
[RequireComponent(typeof(UISprite))]
public class SidewaysScalingSprite : MonoBehaviour
{
	private UISprite sprite;
	[SerializeField]
	private float maxWidth;
	
	void Awake() {
		sprite = GetComponent<UISprite>();
	}
	
	public void SetProp(float prop) {
		// A fraction: 0.25 of maxWidth 200 gives 50.
		float width = prop * maxWidth;
		SetWidth(width);
	}
	
	private void SetWidth(float width) {
		// Truncates, so 37.9 becomes 37.
		sprite.width = (int)width;
	}
}
