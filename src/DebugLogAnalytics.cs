/*
 * Analytics backend that installs itself as the shared instance and logs each event, tagged by
 * whether AnalyticsLogic allows its type.
 */
using UnityEngine;
using System.Collections.Generic;

public class DebugLogAnalytics : Analytics
{
	public DebugLogAnalytics ()
	{
		Singleton<Analytics>.Instance = this;
		// Awake is called directly, so the enabled message is logged as soon as the instance is
		// constructed.
		Awake ();
	}

	void Awake ()
	{
		UnityDebugLog.Log ("ANALYTICS - DEBUG LOG ENABLED");
	}

	protected override void Record (eAnalyticsType zType, string zInput)
	{
		if (AnalyticsLogic.Allowed(zType))
		{
			UnityDebugLog.Log ("ANALYTICS - ALLOWED: " + zInput);
		}
		else
		{
			UnityDebugLog.Log ("ANALYTICS - NOT ALLOWED: " + zInput);
		}
	}

	protected override void Record (eAnalyticsType zType, string zInput, Dictionary<string, string> zParameters)
	{
		// Parameters are appended after a newline and tab as "| key : value |", for example
		// "levelStarted \n\t| level : 3 |".
		string msg = zInput + " \n\t";
		foreach (string parameter in zParameters.Keys)
		{
			msg += "| " + parameter + " : " + zParameters [parameter] + " |";
		}

		if (AnalyticsLogic.Allowed(zType))
		{
			UnityDebugLog.Log ("ANALYTICS - ALLOWED: " + msg);
		}
		else
		{
			UnityDebugLog.Log ("ANALYTICS - NOT ALLOWED: " + msg);
		}
		
	}
}
