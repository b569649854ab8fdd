/*
 * A menu button that, when clicked, switches a target page container to a configured context.
 * Before switching, it plays a handbook sound if the new context is one specific handbook page.
 */
using UnityEngine;

public class ChangeContextButton : MenuButton, IMenuPageContextChanger
{
	[SerializeField]
	protected MenuPageContainer targetPageContainer;

	[SerializeField]
	protected MenuPageContext newContext;

	protected override void OnButtonClick()
	{
		this.ChooseAudioAction();
		this.targetPageContainer.SetContext(this.newContext);
	}

	public MenuPageContainer TargetPageContainer
	{
		get
		{
			return this.targetPageContainer;
		}
	}

	/// <summary>
	/// That single page identity is the only one with a sound, and every other context changes
	/// silently.
	/// </summary>
	protected void ChooseAudioAction()
	{
		eMenuPageIdentity pageIdentity = this.newContext.PageIdentity;
		if (pageIdentity != eMenuPageIdentity.HANDBOOK_SCREEN_PAGE_CALRANEX)
		{
			return;
		}
		SoundManager.Instance.PlayOneShot("openHandbookCategory", string.Empty, 1f);
	}
}
