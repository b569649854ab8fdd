/// <summary>
/// Tower weapon kinds and the states of a weapon's attack cycle.
/// </summary>
public enum eTowerWeaponType {
	NONE = 0,
	BASE,
	FIREWALL,
	IPS,
	SCAN
}

public enum eWeaponState {
	READY_TO_ATTACK,
	LAUNCHING_ATTACK,
	RELOADING
}
