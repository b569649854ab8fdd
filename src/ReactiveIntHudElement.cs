/*
 * Integer label that pulses its scale whenever the shown number changes.
 */
using UnityEngine;

public class ReactiveIntHudElement : ReactiveHudElement {
	[SerializeField]
	private UILabel label;

	/// <summary>
	/// Starting at -1 means a first SetValue(0) still updates the label.
	/// </summary>
	private int value = -1;

	public override void SetValue(float zValue) {
		// The cast truncates toward zero, so 2.9 shows as 2.
		SetValue((int)zValue);
	}

	public override void SetValue(int zValue) {
		if(zValue == value) return;

		value = zValue;

		label.text = "" + zValue;
		StartChange();
	}

	protected override void SetScale(float zScale) {
		label.transform.localScale = Vector3.one*zScale;
	}
}
