/*
 * Enumerations for analytics: the backend to report to and the kind of event reported.
 */
using UnityEngine;

public enum eAnalyticsSystem {
	NONE,
	FLURRY,
	DEBUG_LOG
}

/// <summary>
/// Values sit in numeric bands by category: game world events from 0x0B, level events from 0x64
/// (100), wave events from 0xC8 (200), action flow from 0x3E8 (1000) and state events from 0x7D0
/// (2000). A new member belongs in its band, and reusing a number would make two members equal.
/// </summary>
public enum eAnalyticsType {
	// SPECIAL
	NONE = 0x00,

	// GAME WORLD EVENTS
	THREAT_KILL = 0xB,
	THREAT_TRASHED = 0xC,
	TRAFFIC_KILL = 0xD,
	TOWER_BUILD = 0xE,
	TOWER_UPGRADE = 0xF,
	HUB_UPGRADE = 0x10,
	HUB_INFECTED = 0x12,
	COLLECTABLE_COLLECTED = 0x13,
	USER_PORTAL_UPGRADED = 0x14,
	SAVE_DELETED = 0x15,

	// LEVEL EVENTS
	LEVEL_STARTED = 0x64,
	LEVEL_COMPLETE = 0x65,
	LEVEL_QUIT = 0x66,
	LEVEL_FAILED = 0x67,
	LEVEL_RESTART = 0x68,
	LEVEL_PERFECT = 0x69,
	LEVEL_RESULTS = 0x6A,

	// WAVE EVENTS
	WAVE_COMPLETE = 0xC8,
	WAVE_PERFECT = 0xC9,
	WAVE_RESULTS = 0xCA,

	// ACTION FLOW EVENTS
	SCREEN_VISIT = 0x3E8,
	POPUP_CLICK = 0x3E9,
	HANDBOOK_LINK_CLICK = 0x3EA,
	HANDBOOK_CHOICE_CLICK = 0x3EB,

	// STATE EVENTS
	ACHIEVEMENT_UNLOCK = 0x7D0,
	EASTER_EGG_FOUND = 0x7D1,
	USER_RANK_UP = 0x7D2,
	USER_LEVEL_UP = 0x7D3
}
