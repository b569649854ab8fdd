/// <summary>
/// Options for permission rules: how conditions combine, which permission set a rule targets, and
/// allow or deny.
/// </summary>
public enum eInteractionPermissionConditionLogic {
	AND,
	OR
}

public enum eInteractionPermissionTarget {
	BASE,
	CURRENT,
	CONVERSATION
}

public enum eInteractionPermissionValue {
	ALLOW,
	DO_NOT_ALLOW
}
