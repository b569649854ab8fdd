// Stand-in for the Android Twitter plugin's TwitterAndroid: never logged in; a login or a post answers with its failure event.
public static class TwitterAndroid
{
	public static void init(string zConsumerKey, string zConsumerSecret)
	{
	}

	public static bool isLoggedIn()
	{
		return false;
	}

	public static void showLoginDialog()
	{
		TwitterManager.OnLoginFailed("login unavailable: no sign-in service");
	}

	public static void postStatusUpdate(string zStatus)
	{
		TwitterManager.OnRequestFailed("post failed: not logged in");
	}

	public static void logout()
	{
	}
}
