/*
 * Sets a sprite's height as a share of maxHeight, given either a proportion or a percentage.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class ScalingSprite : MonoBehaviour
{
	private UISprite sprite;
	[SerializeField]
	private float maxHeight;
	
	void Awake() {
		sprite = GetComponent<UISprite>();
	}
	
	public void SetProp(float prop) {
		float height = prop * maxHeight;
		SetHeight(height);
	}
	
	public void SetPercentage(float percent) {
		float height = (percent * maxHeight)/100;
		SetHeight(height);
	}
	
	private void SetHeight(float height) {
		// The cast truncates toward zero, so 45 percent of 50 gives 22.5 and a height of 22.
		sprite.height = (int)height;
	}
}
