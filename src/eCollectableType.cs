/// <summary>
/// State of a collectable, numbered from 1, and its type, where 0 means none.
/// </summary>
public enum eCollectableState {
	AWAITING_COLLECTION = 1,
	DISAPPEARING,
	READY_FOR_REMOVAL
}

public enum eCollectableType {
	NONE = 0,
	SECURITY_GLOBULE,
	PRODUCTIVITY_GLOBULE
}
