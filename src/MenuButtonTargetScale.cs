using UnityEngine;

/// <summary>
/// Press feedback: scales the target while the button is held, as long as the button state is
/// active. Sits beside a MenuButton and takes the same NGUI OnPress message.
/// </summary>
public class MenuButtonTargetScale : MonoBehaviour
{
	/// <summary>
	/// Left empty, the button's own transform is scaled.
	/// </summary>
	[SerializeField]
	private Transform target;

	[SerializeField]
	private Vector3 pressedScale = new Vector3(1.05f, 1.05f, 1.05f);

	private bool initialised;
	private bool buttonActive = true;
	private Vector3 defaultScale;

	/// <summary>
	/// Runs on first use, so the resting scale is the one the target had before any feedback.
	/// </summary>
	void EnsureInitialised()
	{
		if (initialised)
		{
			return;
		}

		initialised = true;
		if (target == null)
		{
			target = transform;
		}
		defaultScale = target.localScale;
	}

	/// <summary>
	/// An inactive button gives no press feedback; either way the target returns to its resting
	/// scale.
	/// </summary>
	public void SetButtonState(bool zActive)
	{
		EnsureInitialised();
		buttonActive = zActive;
		target.localScale = defaultScale;
	}

	void OnPress(bool zPressed)
	{
		EnsureInitialised();
		if (!buttonActive)
		{
			return;
		}

		target.localScale = zPressed ? Vector3.Scale(defaultScale, pressedScale) : defaultScale;
	}
}
