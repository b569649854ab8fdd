using UnityEngine;

/// <summary>
/// One context of a page: its GameObject is active while it is its container's current context.
/// It belongs to the nearest MenuPageContainer above its own object. When the same object also
/// carries a MenuPage, that page is switched on and off with it.
/// </summary>
public class MenuPageContext : MonoBehaviour
{
	[SerializeField]
	private eMenuPageIdentity pageIdentity;

	public eMenuPageIdentity PageIdentity
	{
		get
		{
			return pageIdentity;
		}
	}

	public void SwitchOn()
	{
		MenuPage page = GetComponent<MenuPage>();
		if (page != null)
		{
			page.SwitchOn();
		}
		else
		{
			gameObject.SetActive(true);
		}
	}

	public void SwitchOff()
	{
		MenuPage page = GetComponent<MenuPage>();
		if (page != null)
		{
			page.SwitchOff();
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
