/// <summary>
/// Lifecycle of a tower attack numbered from 1, and the kinds of attack numbered from 0.
/// </summary>
public enum eTowerAttackState {
	IN_PROGRESS = 1,
	ENDING,
	READY_FOR_REMOVAL
}

public enum eTowerAttackType {
	DEBUG_MISSILE = 0,
	FIREWALL_BLAST,
	IPS_PROJECTILE,
	ESA_SCAN,
	WSA_SCAN
}
