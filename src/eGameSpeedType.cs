/// <summary>
/// The two game speed settings, normal and sped up.
/// </summary>
public enum eGameSpeedType {
	NORMAL,
	SPEED_UP
}
