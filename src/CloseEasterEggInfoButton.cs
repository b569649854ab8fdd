/// <summary>
/// Plays the leave-category sound and hides the assigned easter egg info popup when clicked.
/// </summary>
public class CloseEasterEggInfoButton : MenuButton
{
	[UnityEngine.SerializeField]
	private HandbookEasterEggInfoPopup infoPopup;

	protected override void OnButtonClick()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("leaveHandbookCategory");
		infoPopup.gameObject.SetActive(false);
	}
}
