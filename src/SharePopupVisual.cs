/*
 * Controls the share popup's status page, which is hidden on enable and is opened, closed or
 * relabelled by callers using a localisation key.
 */
using UnityEngine;

public class SharePopupVisual : MonoBehaviour
{
    //Fail Message Variables
    [SerializeField]
    private GameObject connectionFailedPage;

    [SerializeField]
    private UILabel connectionFailedPageLabel;

    [SerializeField]
    private GameObject okButton;

    [SerializeField]
    private GameObject loadingSign;

    public bool buttonClicked;

    void OnEnable()
    {
        connectionFailedPage.SetActive(false);
    }

    public void OpenConnectionFailedPage(string zText)
    {
        ChangeConnectionFailedPageLabel(zText);

        connectionFailedPage.SetActive(true);
    }

    public void CloseConnectionFailedPage()
    {
        connectionFailedPage.SetActive(false);
    }

    public void ChangeConnectionFailedPageLabel(string zText)
    {
        connectionFailedPageLabel.text = LocalisationManager.GetLocalisedString(zText);

        // These compare the raw key, not the localised text. SHARE_FAILED shows the OK button,
        // LOADING shows the loading sign, and any other key hides both.
        okButton.SetActive(zText == "SHARE_FAILED");
        loadingSign.SetActive(zText == "LOADING");
    }
}
