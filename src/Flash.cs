/*
 * While ACTIVE, tints the sprite by evaluating curve over a repeating cycle of flashPeriod. A
 * curve value of 0 gives flashOffColour and 1 gives flashOnColour. Activate and Deactivate both
 * reset the tint to the off colour and restart the cycle.
 */
using UnityEngine;

public class Flash : MonoBehaviour
{
	public enum eState
	{
		ACTIVE = 0,
		INACTIVE = 1,
	}

	[SerializeField]
	private Color flashOnColour;

	[SerializeField]
	private Color flashOffColour;

	[SerializeField]
	private float flashPeriod;

	private float timer;

	[SerializeField]
	private AnimationCurve curve;

	private UISprite sprite;

	private eState state = eState.INACTIVE;

	private void Awake()
	{
		sprite = GetComponent<UISprite>();
		SetColour(0f);
	}

	private void Update()
	{
		timer += Time.deltaTime;
		if (timer > flashPeriod)
		{
			// Subtracting keeps the overshoot; with a period of 1 and the timer at 1.1, the cycle
			// resumes at 0.1 instead of 0.
			timer -= flashPeriod;
		}
		switch (state)
		{
		case eState.ACTIVE:
			SetColour(curve.Evaluate(timer / flashPeriod));
			break;
		case eState.INACTIVE:
			break;
		}
	}

	public void Activate()
	{
		SetColour(0f);
		state = eState.ACTIVE;
		timer = 0f;
	}

	public void Deactivate()
	{
		SetColour(0f);
		state = eState.INACTIVE;
		timer = 0f;
	}

	private void SetColour(float prop)
	{
		Color color = Color.Lerp(flashOffColour, flashOnColour, prop);
		sprite.color = color;
	}
}
