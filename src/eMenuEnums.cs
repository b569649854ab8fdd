/*
 * Enumerations for menus and the HUD: handbook entry kinds, states and kinds of scripted frontend
 * and in-game HUD contexts, level star results, context menus with their button slots, and
 * scripted overlay and HUD visibility.
 */
using UnityEngine;

public enum eEntityHandbookType {
	THREAT,
	DEFENCE,
	TRAFFIC,
	CHARACTER,
	EASTER_EGG
}

public enum eFrontendScriptContextState {
	NONE,
	SHOWING,
	IDLE,
	FINISHED,
	PAUSED
}

public enum eFrontendScriptContextType {
	CONVERSATION_OVERLAY,
	INFORMATION_OVERLAY,
	HINTS
}

/// <summary>
/// Default numbering makes each value equal its star count, from 0 to 3.
/// </summary>
public enum eLevelResult {
	NO_STARS,
	ONE_STAR,
	TWO_STARS,
	THREE_STARS
}

public enum eGameHudScriptContextState {
	NONE,
	SHOWING,
	IDLE,
	FINISHED,
	PAUSED
}

public enum eGameHudScriptContextType {
	CONVERSATION_OVERLAY,
	INFORMATION_OVERLAY,
	HINTS
}

public enum eGameContextMenuType {
	NONE = 0,
	TOWER_BUILD = 1,
	TOWER_UPGRADE = 2,
	ISE_FEATURES = 3,
	HUB_UPGRADE = 4,
	USER_PORTAL_UPGRADE
}

/// <summary>
/// MAX is 4, one past the last slot THREE, which equals the number of slots.
/// </summary>
public enum eGameContextMenuButtonPosition {
	ZERO = 0x00,
	ONE = 0x01,
	TWO = 0x02,
	THREE = 0x03,
	MAX = 0x04,
}

public enum eScriptedHudOverlayState {
	NOT_VISIBLE,
	VISIBLE,
}

public enum eScriptedHudVisiblityState {
	NO_HUD,
	FULL_HUD,
	PAUSE_ONLY_HUD,
}
