using UnityEngine;

/// <summary>
/// Press feedback: tints the target widget while the button is held, as long as the button state
/// is active. Sits beside a MenuButton and takes the same NGUI OnPress message.
/// </summary>
public class MenuButtonTargetColour : MonoBehaviour
{
	/// <summary>
	/// Left empty, the widget on the button's own object is tinted.
	/// </summary>
	[SerializeField]
	private UIWidget target;

	[SerializeField]
	private Color pressedColour = new Color(0.72f, 0.72f, 0.72f);

	private bool initialised;
	private bool buttonActive = true;
	private Color defaultColour;

	public UIWidget Target
	{
		get
		{
			EnsureInitialised();
			return target;
		}
	}

	void EnsureInitialised()
	{
		if (initialised)
		{
			return;
		}

		initialised = true;
		if (target == null)
		{
			target = GetComponent<UIWidget>();
		}
		defaultColour = target.color;
	}

	/// <summary>
	/// An inactive button gives no press feedback; either way the target returns to its resting
	/// colour.
	/// </summary>
	public void SetButtonState(bool zActive)
	{
		EnsureInitialised();
		buttonActive = zActive;
		target.color = defaultColour;
	}

	/// <summary>
	/// Sets the resting colour, so that a release restores this colour rather than an older one.
	/// </summary>
	public void SetColour(Color zColour)
	{
		EnsureInitialised();
		defaultColour = zColour;
		target.color = zColour;
	}

	void OnPress(bool zPressed)
	{
		EnsureInitialised();
		if (!buttonActive)
		{
			return;
		}

		target.color = zPressed ? pressedColour : defaultColour;
	}
}
