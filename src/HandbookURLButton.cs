/*
 * Plays the link sound, opens url in the platform browser and reports the address to analytics.
 */
using UnityEngine;

public class HandbookURLButton : MenuButton
{
	public string url;

	protected override void OnButtonClick()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("urlLinkSelected");
		Application.OpenURL(url);
		Analytics.ReportHandbookLinkClicked(url);
	}
}
