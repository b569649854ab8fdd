/*
 * Carries which kind of context menu to open and the uid of the tapped entity it targets.
 */
using UnityEngine;

public class GameContextMenuEvent
{
	public enum eGameMenuEventContext
	{
		NONE,
		SOCKET,
		TOWER,
		HUB,
		USER_PORTAL_UPGRADE,
		USER_PORTAL_POLICY_CHANGE,
		WAVE_END,
		RESULTS
	}

	public eGameMenuEventContext context;
	public int entityUid;
	public GameContextMenuEvent(eGameMenuEventContext zContext, int zEntityUid)
	{
		context = zContext;
		entityUid = zEntityUid;
	}
}
