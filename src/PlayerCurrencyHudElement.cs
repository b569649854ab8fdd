/*
 * Currency label that counts from the shown value to a new target over changeDuration seconds,
 * using the danger colour at or below dangerLimit.
 */
using UnityEngine;

public class PlayerCurrencyHudElement : DynamicInfoHudElement {
	[SerializeField]
	private UILabel label;

	[SerializeField]
	private Color regularColour;

	[SerializeField]
	private Color dangerColour;

	[SerializeField]
	private int dangerLimit;

	[SerializeField]
	private float changeDuration;

	private float timer;

	private int prevValue;
	private int targetValue;
	private int value;
	
	public override void SetValue(float zValue) {
		SetValue((int)zValue);
	}

	public override void SetValue(int zValue) {
		// A repeated target is ignored so the count is not restarted; a new target counts from the
		// value currently shown.
		if(zValue == targetValue) return;

		prevValue = value;
		targetValue = zValue;
		timer = 0.0f;
	}

	public override void ResetValues() {
		prevValue = 0;
		value = 0;
		targetValue = 0;
	}

	private void Update() {
		// Once the timer passes changeDuration the label keeps its text until the next SetValue.
		if(timer > changeDuration) return;

		timer += Time.deltaTime;
		float t = timer / changeDuration;

		t = Mathf.Clamp(t, 0.0f, 1.0f);
		// Example: counting 100 to 200 over 0.5 s, at timer 0.25 t is 0.5 and the label shows 150.
		float lerpValue = Mathf.Lerp(prevValue, targetValue, t);
		value = Mathf.RoundToInt(lerpValue);

		Color colour = value <= dangerLimit ? dangerColour : regularColour;

		label.text = "" + value;
		label.color = colour;
	}
}
