/*
 * Enumerations for player interactions and settings: ISE policy kinds, subtypes and values,
 * language selection and scroll modes, and the interaction types passed to permission checks.
 */
using UnityEngine;

public enum eIsePolicyType {
	DEVICE,
	UNIFORM
}

public enum eLanguageSelectionType {
	SYSTEM,
	INTERNATIONAL
}

public enum eScrollInteractionType {
	AUTO,
	MANUAL
}

/// <summary>
/// Device subtypes take 0 to 4; UNIFORM_OFFICE is set to 20, so uniform subtypes run from 20 to 24.
/// </summary>
public enum eIsePolicySubType {
	DEVICE_LAPTOP,
	DEVICE_VERIFIED_LAPTOP,
	DEVICE_GAMING_LAPTOP,
	DEVICE_USB_STICK,
	DEVICE_SMART_PHONE,

	UNIFORM_OFFICE = 20,
	UNIFORM_SUIT,
	UNIFORM_SHADY,
	UNIFORM_CASUAL,
	UNIFORM_TRADESMAN
}

public enum eIsePolicyValue {
	ALLOWED,
	BLOCKED
}

/// <summary>
/// Categories start on multiples of ten, from 0 up to 90; an unnumbered member follows its
/// predecessor, so SELECT_BACKGROUND is 4, ACHIEVEMENT_POPUP_DELAYED is 72 and ZOOM_WORLD is 81.
/// </summary>
public enum eInteractionType {

	// SELECTION

	SELECT_TOWER_SOCKET = 0,
	SELECT_TOWER,
	SELECT_USER_PORTAL,
	SELECT_HUB,
	SELECT_BACKGROUND,

	// LEVEL MODIFICATION

	BUILD_TOWER = 0xA,
	UPGRADE_TOWER = 0x14,
	UPGRADE_HUB = 0x1E,

	// ISE CONTROL

	SET_ISE_POLICY = 0x28,
	UPGRADE_PORTAL = 0x32,

	// WAVE CONTROL

	SKIP_WAVE = 0x3C,

	// ACHIEVEMENTS

	VIEW_ACHIEVEMENTS = 0x46,
	ACHIEVEMENT_POPUP,
	ACHIEVEMENT_POPUP_DELAYED,

	// COMPLEX INTERACTION

	SCROLL_WORLD = 0x50,
	ZOOM_WORLD,

	// TRIGGERS

	TAP_COLLECTABLE = 0x5A

}
