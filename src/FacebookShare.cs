using UnityEngine;

/// <summary>
/// Stands in for the social sign-in and share service that this class wrapped; no such service is
/// part of the project. The service is never signed in, so nothing can be shared through it.
/// </summary>
public class FacebookShare : SingletonMonoBehaviour<FacebookShare>
{
	/// <summary>
	/// Called once at boot, beside the other share service. There is nothing to connect to.
	/// </summary>
	public void InitialiseFacebook()
	{
	}
}
