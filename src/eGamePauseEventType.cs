/// <summary>
/// Whether a pause event pauses or resumes the game.
/// </summary>
public enum eGamePauseEventType {
	PAUSE,
	UNPAUSE
}
