/*
 * Bobs a transform up and down on a sine wave around its starting height, 5 units each way over a
 * 1.5 second period.
 */
using UnityEngine;

public class SineHoverVisualController : MonoBehaviour, IWorldEntityVisualController
{
	private const float PERIOD = 1.5f;
	private const float MAGNITUDE = 5f;
	
	[SerializeField]
	private Transform transformToMove;
	
	private float yOrigin;
	private float timer;

	public void UpdateLogic (float zDeltaTime)
	{
	}

	public void UpdateDepth ()
	{
	}

	public void UpdateVisuals (float zDeltaTime)
	{
		timer += zDeltaTime;
		
		RefreshHoverPosition();
	}
	
	private void Awake()
	{
		// A random start phase keeps several hovering entities out of step with one another.
		timer = Random.value * PERIOD;
		yOrigin = transformToMove.localPosition.y;
	}
	
	private void RefreshHoverPosition()
	{
		// For example, a timer of 0.375 is a quarter period, and sin(π/2) = 1 gives an offset of
		// +5.
		float sineOffset = Mathf.Sin((timer / PERIOD) * 2 * Mathf.PI) * MAGNITUDE;
		
		Vector3 pos = transformToMove.localPosition;
		
		pos.y = yOrigin + sineOffset;
		
		transformToMove.localPosition = pos;
	}
}
