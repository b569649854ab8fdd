// Stand-in for the Android Twitter plugin's TwitterManager: the events its answers arrive by.
using System;

public static class TwitterManager
{
// A success is never answered here, so two of the events are never raised.
#pragma warning disable 0067
	public static event Action<string> loginSucceededEvent;
	public static event Action<string> loginFailedEvent;
	public static event Action<object> requestDidFinishEvent;
	public static event Action<string> requestDidFailEvent;
#pragma warning restore 0067

	internal static void OnLoginFailed(string zError)
	{
		if (loginFailedEvent != null)
		{
			loginFailedEvent(zError);
		}
	}

	internal static void OnRequestFailed(string zError)
	{
		if (requestDidFailEvent != null)
		{
			requestDidFailEvent(zError);
		}
	}
}
