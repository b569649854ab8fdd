/// <summary>
/// Hub kinds, and hub upgrade states where NONE is 0.
/// </summary>
public enum eHubType {
	OFFICE,
	DATA_CENTRE,
	MOBILE
}

public enum eHubUpgradeType {
	NONE = 0,
	VIRTUALISATION,
	SOMETHING_ELSE,
}
