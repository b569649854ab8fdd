/*
 * Base element that plays a scale pulse. StartChange restarts a timer, and each frame the scale is
 * read from changeCurve at the elapsed fraction of changeDuration until the time has passed and
 * the state becomes STATIC. Subclasses apply the scale and call StartChange when their value
 * changes.
 */
using UnityEngine;

public class ReactiveHudElement : DynamicInfoHudElement {
	private enum eReactiveIntHudElementState {
		UNACTIVATED,
		STATIC,
		CHANGING
	};
	private eReactiveIntHudElementState state;

	[SerializeField]
	protected AnimationCurve changeCurve;

	[SerializeField]
	private float changeDuration;

	private float timer;

	public void StartChange() {
		timer = 0.0f;
		state = eReactiveIntHudElementState.CHANGING;
	}

	public void ReturnToStatic() {
		state = eReactiveIntHudElementState.STATIC;
	}

	private void Update() {
		// The initial UNACTIVATED state is not skipped, so the curve also runs from the first
		// frame.
		if(state == eReactiveIntHudElementState.STATIC) return;

		timer += Time.deltaTime;
		float t = timer / changeDuration;

		t = Mathf.Clamp(t, 0.0f, 1.0f);
		float scale = changeCurve.Evaluate(t);
		SetScale(scale);

		if(timer > changeDuration) ReturnToStatic();
	}

	protected virtual void SetScale(float zScale) {}

	/// <summary>
	/// True only in STATIC, so it is false until a change has run its full duration.
	/// </summary>
	public bool IsFinished() {
		return state == eReactiveIntHudElementState.STATIC;
	}
}
