/// <summary>
/// Achievement categories numbered from 0, with NONE last at 3.
/// </summary>
public enum ePlayerAchievementCategory {
	EXPERIENCE = 0,
	SPECIALIZATION,
	CUSTOMER_SATISFACTION,
	NONE
}
