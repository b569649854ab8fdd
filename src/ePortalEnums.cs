/// <summary>
/// Enumerations for portals and the traffic through them: user devices and uniforms, portal kinds
/// and exit kinds, share status, block or allow actions, traffic lifecycle numbered from 1, and
/// traffic types.
/// </summary>
public enum eUserDevice {
	NONE = 0,
	LAPTOP,
	VERIFIED_LAPTOP,
	GAMING_LAPTOP,
	USB_STICK,
	SMART_PHONE
}

public enum ePortalExitType {
	NONE = 0,
	GOOD_USER,
	THREAT
}

public enum ePortalType {
	USER = 0,
	EMAIL,
	WEB,
	WEBMAIL
}

public enum eShareState {
	SUCCESS,
	FAILED,
	TRYING,
	NONE
}

public enum eTrafficPortalAction {
	BLOCK,
	ALLOW,
	NONE
}

public enum eTrafficState {
	FOLLOWING_PATH = 1,
	REACHED_GATE,
	BEING_TRASHED,
	READY_FOR_REMOVAL
}

public enum eTrafficType {
	NONE = 0,
	USER,
	EMAIL,
	WEB
}

public enum eUserPortalState {
	MANUAL
}

public enum eUserPortalUpgradeType {
	NONE = 0,
	ISE
}

public enum eUserUniform {
	NONE = 0,
	OFFICE,
	SUIT,
	SHADY,
	CASUAL,
	TRADESMAN
}
