/// <summary>
/// Plays the leave-category sound and switches the target page container to its configured context.
/// </summary>
public class HandbookBackButton : ChangeContextButton
{
	protected override void OnButtonClick()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("leaveHandbookCategory");
		targetPageContainer.SetContext(newContext);
	}
}
