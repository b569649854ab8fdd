/*
 * Holds a portal's fixed type and exit direction, plus public fields tracking its last action and
 * last exit; the exit time stays null until set.
 */
using System;
using UnityEngine;

public class Portal
{
	public ePortalType Type { get; private set; }
	public bool ExitUpwards { get; private set; }

	public float timeSinceLastAction = 0.0f;

	public eTrafficPortalAction lastActionTaken = eTrafficPortalAction.NONE;

	public float? timeOfLastPortalExit = null;
	public ePortalExitType typeOfLastPortalExit = ePortalExitType.NONE;

	public Portal( ePortalType zType, bool zExitUpwards )
	{
		Type = zType;
		ExitUpwards = zExitUpwards;
	}
}
