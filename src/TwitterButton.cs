/*
 * Runs the Twitter share flow behind a button, or the logout flow when logout is set. A click
 * either starts a login that posts the share message once login succeeds, or posts straight away
 * when already logged in. Update then polls the TwitterShare singleton's login and share states
 * each frame and switches the popup between loading, failed and success views. Four flags track
 * the flow: login started, share requested, share possible and finished. Enabling or Reset clears
 * all of them.
 */
using UnityEngine;

public class TwitterButton : MenuButton
{
    [SerializeField]
    private bool logout;

    [SerializeField]
    private ShareMessage shareMessage;

    [SerializeField]
    private GameObject successfulShareOverlay;

    [SerializeField]
    private GameObject tweetLabel;

    [SerializeField]
    private GameObject logoutButton;

    [SerializeField]
    private SharePopupVisual sharePopupVisual;

    [SerializeField]
    private FacebookButton fbButton;

    private bool shared = false;
    private bool login = false;
    private bool canShare = false;
    private bool complete = false;

    /// <summary>
    /// True from the moment a share is possible until the flow finishes.
    /// </summary>
    public bool isLoading
    {
        get
        {
            return !complete && canShare;
        }
    }

    public void ChangeOverlayState(bool zState)
    {
        // Only the overlay is null-checked, and the tweet label is always set opposite to it.
        if (successfulShareOverlay != null)
        {
            successfulShareOverlay.SetActive(zState);
            tweetLabel.SetActive(!zState);
        }
    }

    public void Reset()
    {
        shared = false;
        login = false;
        canShare = false;
        complete = false;
    }

    void OnEnable()
    {
        shared = false;
        login = false;
        canShare = false;
        complete = false;

        if (logout)
        {
            logoutButton.SetActive(false);
        }
        else
        {
            ChangeOverlayState(false);
        }
    }


    void Update()
    {
        // On the share outcome path, any state other than SUCCESS or FAILED keeps the loading page
        // up. Either of those two final states sets complete, so polling stops.
        if (shared == true && !logout && canShare == true && !complete)
        {
            if (SingletonMonoBehaviour<TwitterShare>.Instance.shareSucceeded == eShareState.SUCCESS)
            {
                sharePopupVisual.CloseConnectionFailedPage();
                ChangeOverlayState(true);
                complete = true;
            }
            else if (SingletonMonoBehaviour<TwitterShare>.Instance.shareSucceeded == eShareState.FAILED)
            {
                sharePopupVisual.ChangeConnectionFailedPageLabel("SHARE_FAILED");
                complete = true;
            }
            else
            {
                sharePopupVisual.OpenConnectionFailedPage("LOADING");
            }
        }
        else if (login && !complete)
        {
            if (SingletonMonoBehaviour<TwitterShare>.Instance.loginSucceeded == eShareState.FAILED)
            {
                complete = true;
                sharePopupVisual.ChangeConnectionFailedPageLabel("SHARE_FAILED");
                return;
            }

            // These are refreshed every frame while the login is pending. shared turns true only
            // once the share reaches a final state, and together with canShare that lets the
            // branch above take over next frame.
            canShare = TwitterAndroid.isLoggedIn();
            shared = SingletonMonoBehaviour<TwitterShare>.Instance.shareSucceeded != eShareState.NONE && SingletonMonoBehaviour<TwitterShare>.Instance.shareSucceeded != eShareState.TRYING;
            sharePopupVisual.OpenConnectionFailedPage("LOADING");
        }
        else if (logout)
        {
            SingletonMonoBehaviour<TwitterShare>.Instance.CheckConnection();
            logoutButton.SetActive(TwitterAndroid.isLoggedIn());
        }
    }

    protected override void OnButtonClick()
    {
        // Share clicks are ignored while the Facebook button is busy, but logout clicks still go
        // through.
        if (fbButton.isLoading && !logout)
        {
            return;
        }

        bool isLoggedIn = TwitterAndroid.isLoggedIn();

        if (logout)
        {
            SingletonMonoBehaviour<TwitterShare>.Instance.Logout();
            // isLoggedIn was read before Logout, so this shows the earlier state until the logout
            // branch of Update refreshes it.
            logoutButton.SetActive(isLoggedIn);
        }
        else
        {
            if (!isLoggedIn && !shared)
            {
                sharePopupVisual.OpenConnectionFailedPage("LOADING");
                login = true;
                // TwitterShare stores the message and posts it once login succeeds.
                SingletonMonoBehaviour<TwitterShare>.Instance.Login(shareMessage.Message);
            }
            else
            {
                // A click after a share has started does nothing.
                if (isLoggedIn && !shared)
                {
                    sharePopupVisual.OpenConnectionFailedPage("LOADING");
                    canShare = true;
                    shared = true;
                    SingletonMonoBehaviour<TwitterShare>.Instance.ShareApp(shareMessage.Message);
                }
            }
        }
    }
}
