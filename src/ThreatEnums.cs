/// <summary>
/// Threat enumerations: spawn origin, lifecycle state from 1, and type, where hot variants take 6
/// to 10, each 5 above its plain counterpart.
/// </summary>
public enum eThreatSpawnOrigin {
	NONE = 0,
	TRAFFIC,
	HACKER
}

public enum eThreatState {
	FOLLOWING_PATH = 1,
	INFECTING_HUB,
	DYING,
	READY_FOR_REMOVAL
}

public enum eThreatType {
	NONE = 0,

	WORM = 1,
	VIRUS = 2,
	HACKER = 3,
	SPYWARE = 4,
	TROJAN = 5,

    HOT_WORM = 6,
    HOT_VIRUS = 7,
    HOT_HACKER = 8,
    HOT_SPYWARE = 9,
    HOT_TROJAN = 10,
}
