/*
 * Builds a trail of fading, shrinking clones behind a sprite. Start creates tailLength clones
 * under this object's parent, each multiplying alpha and scale once more than the last. For
 * example, alphaPerTail 0.5 gives 0.5, 0.25 and 0.125 of the original alpha. Each frame every
 * clone lerps toward the one ahead of it, the first toward the original, so the chain lags behind.
 */
using System.Collections.Generic;
using UnityEngine;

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
		float alpha = original.alpha;
		Vector3 scale = original.transform.localScale;
		for (int i = 0; i < tailLength; i++)
		{
			UISprite tail = original.gameObject.InstantiateClone<UISprite>(base.transform.parent.gameObject, true, true);
			tail.transform.position = original.transform.position;
			alpha *= alphaPerTail;
			tail.alpha = alpha;
			scale *= scalePerTail;
			tail.transform.localScale = scale;
			tails.Add(tail);
		}
	}

	private void OnDestroy()
	{
		// The clones live under the parent rather than this object, so they must be destroyed
		// explicitly here.
		foreach (UISprite tail in tails)
		{
			Object.Destroy(tail.gameObject);
		}
	}

	private void Update()
	{
		Vector3 leaderPosition = original.transform.position;
		foreach (UISprite tail in tails)
		{
			Vector3 position = tail.transform.position;
			// The step grows with frame time; Vector3.Lerp clamps, so a Time.deltaTime * lerp
			// above 1 snaps the clone onto its leader.
			Vector3 newPosition = Vector3.Lerp(position, leaderPosition, Time.deltaTime * lerp);
			tail.transform.position = newPosition;
			leaderPosition = newPosition;
		}
	}
}
