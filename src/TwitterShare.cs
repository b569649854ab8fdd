/*
 * A singleton that logs in to Twitter on Android and posts a status update, exposing progress as
 * loginSucceeded and shareSucceeded for UI code to poll. Login stores the message, probes the
 * network, shows the login dialog and, on success, calls ShareApp with that message. ShareApp
 * marks the share as trying, initialises the plugin on first use and posts if logged in. It also
 * subscribes the request handlers, whose results set the share state. Update fails a trying
 * operation after GameConstants.LOADING_TIMEOUT seconds, but only while internetAvailable is
 * false.
 */
using System;
using UnityEngine;
using System.Collections;

public class TwitterShare : SingletonMonoBehaviour<TwitterShare>
{
    protected string Link
    {
        get { return link; }
    }

    public static string screenshotFilename = "someScreenshot.png";

    private const string consumerKey = "YOUR_TWITTER_CONSUMER_KEY";
    private const string consumerSecret = "YOUR_TWITTER_CONSUMER_SECRET";

    private bool isInitialised = false;
    private bool checkingConnection = false;
    private bool internetAvailable = false;
    /// <summary>
    /// Set when Update times an operation out, cleared by Login, and read by LoginCoroutine to skip
    /// the dialog.
    /// </summary>
    private bool timeout = false;
    private float timer = 0;

    public eShareState shareSucceeded = eShareState.NONE;
    public eShareState loginSucceeded = eShareState.NONE;

    private string link = string.Empty;
    private string message = string.Empty;

    public void Initialise()
    {
        isInitialised = true;
        TwitterAndroid.init(consumerKey, consumerSecret);

        CheckConnection();
    }

    public void CheckConnection()
    {
        if (checkingConnection == false)
        {
            // The flag stops a second probe from starting while one runs. A failed probe marks
            // both login and share as failed.
            StartCoroutine(checkInternetConnection((isConnected) =>
            {
                if (!isConnected)
                {
                    // A plain object's text is "System.Object", which contains neither 403 nor
                    // 187, so the share state becomes FAILED.
                    HandleRequestFailed(new object());
                    HandleLoginFailed(new object());
                }
            }));
        }
    }

    void Update()
    {
        if (shareSucceeded == eShareState.TRYING || loginSucceeded == eShareState.TRYING)
        {
            timer += Time.deltaTime;
            if (timer > GameConstants.LOADING_TIMEOUT)
            {
                // internetAvailable is set only by the probe in LoginCoroutine, so a share with no
                // earlier login can time out here even when online. Once a handler sets FAILED,
                // the state is no longer trying and the timer stops.
                if (shareSucceeded == eShareState.TRYING && internetAvailable == false)
                {
                    HandleRequestFailed("Timeout");
                    timeout = true;
                }
                else
                {
                    if (loginSucceeded == eShareState.TRYING && internetAvailable == false)
                    {
                        HandleLoginFailed("Timeout");
                        timeout = true;
                    }
                }
            }
        }
    }

    public void ShareApp(string zMessage)
    {
        shareSucceeded = eShareState.TRYING;

        timer = 0;

        if (!isInitialised) 
        {
            Initialise();
        }

        // When not logged in, the share fails at once, but the handlers are still subscribed
        // below.
        if (TwitterAndroid.isLoggedIn()) 
        {
            // The message and link are joined with a space.
            TwitterAndroid.postStatusUpdate(zMessage + " " + link);
        } 
        else 
        {
            shareSucceeded = eShareState.FAILED;
        }
        HandlePostRequest();
    }

    private void HandlePostRequest()
    {
        // Removing before adding keeps at most one subscription per handler across repeated
        // shares.
        TwitterManager.requestDidFailEvent -= HandleRequestFailed;
        TwitterManager.requestDidFinishEvent -= HandleRequestFinish;
        TwitterManager.requestDidFailEvent += HandleRequestFailed;
        TwitterManager.requestDidFinishEvent += HandleRequestFinish;
    }

    public void Login(string zMessage)
    {
        loginSucceeded = eShareState.TRYING;

        timer = 0;
        timeout = false;

        message = zMessage;
        StartCoroutine(LoginCoroutine());
        HandleLoginRequest();
    }

    private void HandleLoginRequest()
    {
        TwitterManager.loginSucceededEvent -= HandleLoginFinish;
        TwitterManager.loginFailedEvent -= HandleLoginFailed;
        TwitterManager.loginSucceededEvent += HandleLoginFinish;
        TwitterManager.loginFailedEvent += HandleLoginFailed;
    }

    IEnumerator LoginCoroutine()
    {
        // Waits for the network probe to finish before deciding whether to show the login dialog.
        yield return StartCoroutine(checkTimeout());

        if (!timeout && internetAvailable)
        {
            TwitterAndroid.showLoginDialog();
        }
    }

    public void Logout()
    {
        if (TwitterAndroid.isLoggedIn())
        {
            TwitterAndroid.logout();
        }
    }

    private void HandleRequestFinish(object zError)
    {
        // Response text containing "errors" fails unless it also contains "403" or "187". Any
        // other response counts as success.
        if (zError.ToString().Contains("errors") && !zError.ToString().Contains("403") && !zError.ToString().Contains("187"))
        {
            HandleRequestFailed(zError);
            Debug.Log("Request Failed with: " + zError);
        }
        else
        {
            shareSucceeded = eShareState.SUCCESS;
        }
    }

    private void HandleRequestFailed(object zError)
    {
        // A failure whose text contains "403" or "187" is still reported as SUCCESS.
        if (!zError.ToString().Contains("403") && !zError.ToString().Contains("187"))
        {
            shareSucceeded = eShareState.FAILED;
            Debug.Log("Request Failed with: " + zError);
        }
        else
        {
            shareSucceeded = eShareState.SUCCESS;
        }
    }

    private void HandleLoginFinish(object zError)
    {
        if (zError.ToString().Contains("errors"))
        {
            HandleLoginFailed(zError);
            Debug.Log("Login Failed with: " + zError);
        }
        else
        {
            loginSucceeded = eShareState.SUCCESS;

            // A successful login goes straight on to posting the stored message.
            ShareApp(message);
        }
    }

    private void HandleLoginFailed(object zError)
    {
        loginSucceeded = eShareState.FAILED;
        Debug.Log("Login Failed with: " + zError);
    }

    /// <summary>
    /// Sets internetAvailable from whether a plain request completes without error.
    /// </summary>
    IEnumerator checkTimeout()
    {
        // Only whether the request errors matters, and its content is ignored.
        WWW www = new WWW("http://google.com");

        yield return www;

        if (www.error != null)
        {
            internetAvailable = false;
        }
        else
        {
            internetAvailable = true;
        }
    }

    IEnumerator checkInternetConnection(Action<bool> action)
    {
        checkingConnection = true;

        // checkingConnection is cleared on both outcomes, after the callback runs.
        WWW www = new WWW("http://www.twitter.com");

        yield return www;

        if (www.error != null)
        {
            action(false);
            checkingConnection = false;
        }
        else
        {
            action(true);
            checkingConnection = false;
        }
    }
}
