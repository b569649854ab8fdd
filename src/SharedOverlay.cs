using UnityEngine;

/// <summary>
/// Root of the shared overlay scene, shown over both the frontend and the game. Its MenuPage
/// holds one context per popup page (profile, handbook, options, ...) and a NONE context for
/// nothing shown; a button that closes a popup switches this page to the NONE context.
/// </summary>
[RequireComponent(typeof(MenuPage))]
public class SharedOverlay : SingletonMonoBehaviour<SharedOverlay>
{
	private MenuPage popupPage;

	/// <summary>
	/// True while a popup page is showing, i.e. the current context is not the NONE one.
	/// </summary>
	public bool IsBlockingInteraction
	{
		get
		{
			MenuPageContext current = PopupPage.CurrentPageContext;
			return current != null && current.PageIdentity != eMenuPageIdentity.NONE;
		}
	}

	public void ShowPopup(eMenuPageIdentity zIdentity)
	{
		PopupPage.FindAndSetContext(zIdentity);
	}

	/// <summary>
	/// zCarrier names the popup page, and its child the context to open on that page.
	/// </summary>
	public void ShowPopupSubContext(MenuPageIdentityCarrier zCarrier)
	{
		PopupPage.FindAndSetContext(zCarrier);
	}

	/// <summary>
	/// Found on first use.
	/// </summary>
	private MenuPage PopupPage
	{
		get
		{
			if (popupPage == null)
			{
				popupPage = GetComponent<MenuPage>();
			}
			return popupPage;
		}
	}
}
