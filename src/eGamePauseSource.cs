/// <summary>
/// What requested a pause; NONE comes last, so its value is 4, not 0.
/// </summary>
public enum eGamePauseSource {
	HUD_PAUSE_MENU,
	GAME_SCRIPT,
	WAVE_END,
	RESULTS_SCREEN,
	NONE
}
