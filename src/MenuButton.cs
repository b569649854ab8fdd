using UnityEngine;

/// <summary>
/// Base of every menu button. NGUI's UICamera sends OnPress(bool) and OnClick to the pressed
/// object, and this turns them into the three hooks that subclasses override.
/// </summary>
public class MenuButton : MonoBehaviour
{
	//--------------------------------------------------
	// NGUI MESSAGES
	//--------------------------------------------------

	void OnPress(bool zPressed)
	{
		if (zPressed)
		{
			OnButtonPress();
		}
		else
		{
			OnButtonRelease();
		}
	}

	void OnClick()
	{
		OnButtonClick();
	}

	//--------------------------------------------------
	// HOOKS
	//--------------------------------------------------

	protected virtual void OnButtonPress()
	{
	}

	protected virtual void OnButtonRelease()
	{
	}

	protected virtual void OnButtonClick()
	{
	}
}
