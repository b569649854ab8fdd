/*
 * On click, plays the link sound, opens a fixed web address in the platform browser and reports
 * that same address to analytics.
 */
using UnityEngine;

public class HandbookCalranexContactUsButton : MenuButton
{
	protected override void OnButtonClick()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("urlLinkSelected");
		Application.OpenURL("http://www.securityvendor.example/go/security");
		Analytics.ReportHandbookLinkClicked("http://www.securityvendor.example/go/security");
	}
}
