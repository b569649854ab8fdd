/// <summary>
/// Opens the info popup with this button's title and extraInfo text; Init sets the title and writes
/// it to the first UILabel found on this object or its children.
/// </summary>
public class HandbookEasterEggInfoButton : MenuButton
{
	[UnityEngine.SerializeField]
	private HandbookEasterEggInfoPopup infoPage;

	public string extraInfo;

	public string title;

	public void Init(string zButtonName)
	{
		title = zButtonName;
		GetComponentInChildren<UILabel>().text = title;
	}

	protected override void OnButtonClick()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("openHandbookCategory");
		infoPage.gameObject.SetActive(true);
		infoPage.Activate(title, extraInfo);
	}
}
