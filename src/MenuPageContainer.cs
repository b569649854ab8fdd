using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows exactly one of its contexts: the MenuPageContexts below it whose nearest container is
/// this one. Contexts further down belong to the pages and containers nested inside.
/// </summary>
public class MenuPageContainer : MonoBehaviour
{
	/// <summary>
	/// Shown on first use and by SetInitialContext; left empty, no context is shown.
	/// </summary>
	[SerializeField]
	private MenuPageContext initialContext;

	private bool initialised;
	private List<MenuPageContext> contexts = new List<MenuPageContext>();
	private MenuPageContext currentContext;

	public MenuPageContext CurrentPageContext
	{
		get
		{
			EnsureInitialised();
			return currentContext;
		}
	}

	void Awake()
	{
		EnsureInitialised();
	}

	/// <summary>
	/// Runs on first use from Awake or any public call, whichever comes first, since a context can
	/// be asked for while the container's object has never been active.
	/// </summary>
	void EnsureInitialised()
	{
		if (initialised)
		{
			return;
		}

		initialised = true;
		// Inactive contexts are included, as all but one are hidden.
		foreach (MenuPageContext context in GetComponentsInChildren<MenuPageContext>(true))
		{
			if (FindOwner(context) == this)
			{
				contexts.Add(context);
			}
		}

		SetContext(initialContext);
	}

	/// <summary>
	/// The search starts at the parent, so a context on a page's own object belongs to the
	/// container above that page.
	/// </summary>
	static MenuPageContainer FindOwner(MenuPageContext zContext)
	{
		Transform parent = zContext.transform.parent;
		while (parent != null)
		{
			MenuPageContainer container = parent.GetComponent<MenuPageContainer>();
			if (container != null)
			{
				return container;
			}
			parent = parent.parent;
		}
		return null;
	}

	/// <summary>
	/// The others are switched off first, then zContext on; null leaves none shown. Contexts that
	/// are already hidden are not switched off again.
	/// </summary>
	public void SetContext(MenuPageContext zContext)
	{
		EnsureInitialised();
		currentContext = zContext;

		foreach (MenuPageContext context in contexts)
		{
			if (context != zContext && context.gameObject.activeSelf)
			{
				context.SwitchOff();
			}
		}

		if (zContext != null)
		{
			zContext.SwitchOn();
		}
	}

	public void SetInitialContext()
	{
		SetContext(initialContext);
	}

	/// <summary>
	/// Returns null, with an error logged, when no context of this container has that identity.
	/// </summary>
	protected MenuPageContext FindContext(eMenuPageIdentity zIdentity)
	{
		EnsureInitialised();
		foreach (MenuPageContext context in contexts)
		{
			if (context.PageIdentity == zIdentity)
			{
				return context;
			}
		}

		Debug.LogError("No context " + zIdentity + " in " + name);
		return null;
	}
}
