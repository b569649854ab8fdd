using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes tailLength fading, shrinking copies of the sprite that trail behind it as a chain.
/// </summary>
public class Tail : MonoBehaviour
{
	[SerializeField]
	private int tailLength;

	[SerializeField]
	private float lerp;

	[SerializeField]
	private float scalePerTail;

	[SerializeField]
	private float alphaPerTail;

	[SerializeField]
	private UISprite original;

	private List<UISprite> tails = new List<UISprite>();

	private void Start()
	{
		float num = original.alpha;
		Vector3 vector = original.transform.localScale;
		for (int i = 0; i < tailLength; i++)
		{
			UISprite uISprite = UnityGameObjectExtensions.InstantiateClone<UISprite>(original.gameObject, base.transform.parent.gameObject, true, true);
			uISprite.transform.position = original.transform.position;
			// Alpha and scale compound per copy. Alpha 1 with alphaPerTail 0.5 gives 0.5, 0.25,
			// 0.125.
			num *= alphaPerTail;
			uISprite.alpha = num;
			vector *= scalePerTail;
			uISprite.transform.localScale = vector;
			tails.Add(uISprite);
		}
	}

	/// <summary>
	/// The copies are parented to this object's parent, not to this object, so they have to be
	/// destroyed by hand.
	/// </summary>
	private void OnDestroy()
	{
		foreach (UISprite tail in tails)
		{
			Object.Destroy(tail.gameObject);
		}
	}

	private void Update()
	{
		Vector3 vector = original.transform.position;
		foreach (UISprite tail in tails)
		{
			Vector3 position = tail.transform.position;
			// Each copy chases the copy ahead of it, the first one chasing the original. This
			// delay makes the trail.
			Vector3 vector2 = Vector3.Lerp(position, vector, Time.deltaTime * lerp);
			tail.transform.position = vector2;
			vector = vector2;
		}
	}
}
