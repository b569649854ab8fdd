using UnityEngine;

/// <summary>
/// Bobs this object up and down around its starting height while enabled; disabling it holds it
/// where it is.
/// </summary>
public class SineBob : MonoBehaviour
{
	[SerializeField]
	private float period = 1.5f;
	[SerializeField]
	private float magnitude = 5f;
	
	private float yOrigin;
	private float timer;
	
	private void Awake()
	{
		// Captured once, so the bob always centres on the height at Awake.
		yOrigin = transform.localPosition.y;
	}
	
	private void Update()
	{
		timer += Time.deltaTime;
		
		// With period 1.5 s and magnitude 5, a quarter period in the offset is +5.
		float sineOffset = Mathf.Sin((timer / period) * 2 * Mathf.PI) * magnitude;
		
		Vector3 pos = transform.localPosition;
		pos.y = yOrigin + sineOffset;
		transform.localPosition = pos;
	}
}
