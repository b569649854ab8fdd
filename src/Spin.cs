/*
 * Fakes a spin by scaling x with (cos(timer)+1)/2, which swings from full width to zero and back;
 * y and z are fixed at 1.
 */
using UnityEngine;

public class Spin : MonoBehaviour
{
	[SerializeField]
	private float frequency;

	private float timer;

	private Vector3 scale;

	private void Start()
	{
		scale = base.transform.localScale;
	}

	private void Update()
	{
		timer += Time.deltaTime * frequency;
		float squash = (Mathf.Cos(timer) + 1f) / 2f;
		base.transform.localScale = new Vector3(scale.x * squash, 1f, 1f);
	}
}
