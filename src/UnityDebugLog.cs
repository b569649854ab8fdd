/*
 * Static wrappers that pass a message, and optionally a context object, to Debug.Log.
 */
using UnityEngine;

public static class UnityDebugLog
{
	public static void Log(object zMessage)
	{
		Debug.Log(zMessage);
	}

	/// <summary>
	/// Selecting the log entry in the editor highlights zContext.
	/// </summary>
	public static void Log(object zMessage, Object zContext)
	{
		Debug.Log(zMessage, zContext);
	}
}
