/// <summary>
/// Plays the dialogue-continue sound before the base click handling raises OnClicked.
/// </summary>
public class ConversationContinueButton : GenericEventButton
{
	protected override void OnButtonClick()
	{
		SoundManager.Instance.PlayOneShot("dialogueContinue", string.Empty, 1f);
		base.OnButtonClick();
	}
}
