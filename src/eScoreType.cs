/// <summary>
/// Score kinds; no member has value 2, because CURRENCY is set to 3, which makes SPEND 4 and
/// INFECTIONLEVEL 5.
/// </summary>
public enum eScoreType {
	PRODUCTIVITY = 0,
	SECURITY,
	CURRENCY = 3,
	SPEND,
	INFECTIONLEVEL
}
