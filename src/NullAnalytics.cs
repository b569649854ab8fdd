/*
 * Analytics backend that installs itself as the shared instance on construction and discards every
 * recorded event.
 */
using UnityEngine;
using System.Collections.Generic;

public class NullAnalytics : Analytics
{
	public NullAnalytics ()
	{
		Singleton<Analytics>.Instance = this;
	}

	protected override void Record (eAnalyticsType zType, string zInput)
	{
	}
	protected override void Record (eAnalyticsType zType, string zInput, Dictionary<string, string> zParameters)
	{
	}
}
