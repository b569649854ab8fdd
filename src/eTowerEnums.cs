/// <summary>
/// Tower enumerations: socket activity and network placement, tower lifecycle, tower kinds, and
/// upgrades, where NONE comes last at 3 rather than 0.
/// </summary>
public enum eTowerSocketState {
	INACTIVE,
	ACTIVE
}

public enum eTowerSocketType {
	NONE = 0,
	INNER_NETWORK,
	OUTER_NETWORK,
	HYBRID
}

public enum eTowerState {
	NONE = 0,
	BUILDING,
	WEAPONS_HOT,
	UPGRADING,
	READY_FOR_REMOVAL
}

public enum eTowerType {
	NONE = 0,
	IPS,
	FIREWALL,
	ESA,
	WSA
}

public enum eTowerUpgradeType {
	SIO,
	AMP,
	IPS,
	NONE
}
