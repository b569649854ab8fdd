/*
 * Carries the seconds skipped when a pre-wave wait is cut short.
 */
using UnityEngine;

public class TimeSkipEvent
{
	public float deltaTime;

	public TimeSkipEvent(float zDeltaTime)
	{
		deltaTime = zDeltaTime;
	}
}
