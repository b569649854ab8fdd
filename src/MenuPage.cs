using UnityEngine;

/// <summary>
/// A page: a container of contexts with an identity of its own, switched on and off as a whole.
/// A page may sit on a context of an outer container, which then switches it with that context.
/// </summary>
public class MenuPage : MenuPageContainer
{
	[SerializeField]
	private eMenuPageIdentity identity;

	public eMenuPageIdentity Identity
	{
		get
		{
			return identity;
		}
	}

	//--------------------------------------------------
	// SWITCHING
	//--------------------------------------------------

	/// <summary>
	/// Also used on a page that is already on, which runs OnSwitchedOn again.
	/// </summary>
	public void SwitchOn()
	{
		gameObject.SetActive(true);
		OnSwitchedOn();
	}

	public void SwitchOff()
	{
		gameObject.SetActive(false);
		OnSwitchedOff();
	}

	protected virtual void OnSwitchedOn()
	{
	}

	protected virtual void OnSwitchedOff()
	{
	}

	//--------------------------------------------------
	// CONTEXTS
	//--------------------------------------------------

	/// <summary>
	/// Leaves the current context as it is when none has that identity.
	/// </summary>
	public void FindAndSetContext(eMenuPageIdentity zIdentity)
	{
		MenuPageContext context = FindContext(zIdentity);
		if (context != null)
		{
			SetContext(context);
		}
	}

	/// <summary>
	/// Shows the carrier's context, then hands its child to the page on that context.
	/// </summary>
	public virtual void FindAndSetContext(MenuPageIdentityCarrier zIdentity)
	{
		MenuPageContext context = FindContext(zIdentity.identity);
		if (context == null)
		{
			return;
		}

		SetContext(context);
		if (zIdentity.child != null)
		{
			context.GetComponent<MenuPage>().FindAndSetContext(zIdentity.child);
		}
	}
}
