using System;
using UnityEngine;

/// <summary>
/// A timed fade of one widget's alpha from startAlpha to endAlpha. The callback runs from Update
/// once the duration has passed, never inside StartTransition, so the transition can be started
/// while its area is still switched off.
/// </summary>
public class MenuTransition : MonoBehaviour
{
	[SerializeField]
	private UIWidget fadeWidget;

	[SerializeField]
	private float startAlpha = 1f;

	[SerializeField]
	private float endAlpha = 0f;

	[SerializeField]
	private float duration = 0.5f;

	private Action onComplete;
	private float timer;
	private bool running;

	/// <summary>
	/// The widget keeps its end alpha after the transition, until Deactivate hides it.
	/// </summary>
	public void StartTransition(Action zOnComplete)
	{
		onComplete = zOnComplete;
		timer = 0f;
		running = true;
		fadeWidget.alpha = startAlpha;
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Stops a running transition without its callback, and hides it.
	/// </summary>
	public void Deactivate()
	{
		running = false;
		onComplete = null;
		gameObject.SetActive(false);
	}

	void Update()
	{
		if (!running)
		{
			return;
		}

		timer += Time.deltaTime;
		fadeWidget.alpha = Mathf.Lerp(startAlpha, endAlpha, timer / duration);

		if (timer >= duration)
		{
			// Cleared before the call, so the callback may start this transition again.
			running = false;
			Action complete = onComplete;
			onComplete = null;
			complete();
		}
	}
}
