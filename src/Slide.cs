/*
 * Animates the transform's local scale, not its position, toward a new x or y value. It lerps from
 * the scale captured at activation, with the timer advanced by sliderSpeed per second.
 * Vector2.Lerp clamps, so the scale holds at the target once the timer passes 1; sliderSpeed 2
 * finishes in half a second.
 */
using UnityEngine;

public class Slide : MonoBehaviour
{
	private Vector2 originalScale;

	private Vector2 newScale;

	private float timer;

	[SerializeField]
	private float sliderSpeed;

	public void ActivateHorizontalSlide(float zPosX)
	{
		originalScale = base.transform.localScale;
		newScale = new Vector2(zPosX, originalScale.y);
		timer = 0f;
	}

	public void ActivateVerticalSlide(float zPosY)
	{
		originalScale = base.transform.localScale;
		newScale = new Vector2(originalScale.x, zPosY);
		timer = 0f;
	}

	/// <summary>
	/// Snaps the scale and sets both lerp endpoints to it, so Update keeps it there.
	/// </summary>
	public void ForceState(Vector2 zNewPos)
	{
		base.transform.localScale = zNewPos;
		originalScale = zNewPos;
		newScale = zNewPos;
	}

	private void Update()
	{
		timer += Time.deltaTime * sliderSpeed;
		base.transform.localScale = Vector2.Lerp(originalScale, newScale, timer);
	}
}
