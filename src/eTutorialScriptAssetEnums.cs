/// <summary>
/// Enumerations for tutorial scripts: portrait side, the speaking character with a sad variant for
/// each location, and effect sizes.
/// </summary>
public enum eDialogPortraitSide {
	LEFT,
	RIGHT
}

public enum eDialogueCharacter {
	NONE = 0,
	CALRANEX_TO_OWNER,
	CALRANEX_TO_PLAYER,
	OFFICE,
	OFFICE_SAD,
	DATA_CENTRE,
	DATA_CENTRE_SAD,
	MOBILE,
	MOBILE_SAD,
	IM_HIDDEN,
	IM_WHITE_HAT,
	IM_BLACK_HAT
}

public enum eEffectSize {
	SMALL = 0,
	MEDIUM,
	LARGE
}
