/*
 * Base HUD display whose virtual setters and reset do nothing, so each subclass overrides only the
 * overloads it supports.
 */
using UnityEngine;

public abstract class DynamicInfoHudElement : MonoBehaviour {
	public virtual void Initialise(int zValue) {
	}

	public virtual void SetValue(int zValue) {
	}

	public virtual void SetValue(float zValue) {
	}

	public virtual void SetValue(string zValue) {
	}

	public virtual void ResetValues() {
	}
}
