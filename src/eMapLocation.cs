/// <summary>
/// Map areas, with NONE as 0 and the three locations from 1 to 3.
/// </summary>
public enum eMapLocation {
	NONE = 0,
	OFFICE,
	DATA_CENTER,
	MOBILE_WORKFORCE,
}
