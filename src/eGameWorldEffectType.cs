/// <summary>
/// Kinds of game world effect and the portal filter variants; among those variants, NONE is 2,
/// after the let-in-bad and let-in-good values.
/// </summary>
public enum eGameWorldEffectType {
	PORTAL_FILTER = 0,
	COLLECTABLE_COLLECTED,
	THREAT_KILLED,
	THREAT_INFECTING_HUB,
}

public enum eGameWorldPortalFilterEffectType {
	_LET_IN_BAD_TRAFFIC = 0x00,
	_LET_IN_GOOD_TRAFFIC = 0x01,
	NONE = 0x02,
}
