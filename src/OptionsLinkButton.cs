/*
 * Opens the privacy or terms page chosen in the editor, plays a sound and reports the link to
 * analytics. A button set to NONE does nothing when clicked.
 */
using UnityEngine;

/// <summary>
/// Listens for potential clicks on the 'options link' button and opens a page with the set URL
/// </summary>
public class OptionsLinkButton : MenuButton
{
    public enum eOptionsLink
    {
        NONE,
        PRIVACY,
        TERMS
    }

#pragma warning disable 649 
    [SerializeField]
    eOptionsLink linkType;
#pragma warning restore 649 

    string Url
    {
        get
        {
            switch (linkType)
            {
                // Unknown values share the NONE branch and give an empty string.
                default:
                case eOptionsLink.NONE:
                    return string.Empty;

                case eOptionsLink.PRIVACY:
                    return "http://www.vendor.example/web/mobile/privacy.html";

                case eOptionsLink.TERMS:
                    return "http://www.vendor.example/web/mobile/terms.html";
            }
        }
    }

    protected override void OnButtonClick()
    {
        // Checking for NONE here means the empty Url is never opened or reported.
        if (linkType != eOptionsLink.NONE)
        {
            // Read once, so the opened page and the analytics report use the same address.
            string url = Url;

            SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("urlLinkSelected", string.Empty);
            Application.OpenURL(url);

            // Track button click
            Analytics.ReportHandbookLinkClicked(url);
        }
    }
}
