/// <summary>
/// Shared tuning values and counts used across the game, plus a localised lookup for a character's
/// display name.
/// </summary>
public static class GameConstants
{
	public const float SMALLEST_SCREEN_DIAGONAL_INCHES_THAT_DOESNT_ZOOM = 6f;

	public const float SMALL_SCREEN_ZOOM_FACTOR = 1.2f;

	public const int NGUI_WIDTH = 2048;

	public const float MAX_ZOOM = 1.5f;

	public const float ELLIPSE_RANGE_FACTOR = 0.5f;

	public const float PROJECTILE_HIT_POINT_ELEVATION = 40f;

	public const float DIRECTION_CHANGE_MIN_SPEED = 5f;

	public const float EXTRA_TIME_BEFORE_EACH_WAVE = 20f;

	public const float WAVE_RESULT_DISPLAY_TIME = 4f;

	public const float END_LEVEL_DELAY = 2f;

	public const float SESSION_SAVE_DELAY = 60f;

	public const float APP_SAVE_DELAY = 10f;

	public const float ONE_MINUTE = 60f;

	public const float THREAT_INFECTION_DURATION = 6.5f;

	public const float THREAT_INFECTION_MAX = 50f;

	public const int AUDIO_MARCHING = 3;

	public const int AUDIO_HEAVYMARCHING = 6;

	public const int AUDIO_WEB_MOVING_MULTIPLIER = 5;

	public const int AUDIO_EMAIL_MOVING_MULTIPLIER = 3;

	public const float CURRENCY_EARNED_PER_GLOBULE = 5f;

	public const int TUTORIAL_LEVEL_INDEX = 0;

	/// <summary>
	/// Matches the three per-area counts below: 4 + 4 + 3 = 11.
	/// </summary>
	public const int NUM_LEVELS = 11;

	public const int NUM_LEVELS_OFFICE = 4;

	public const int NUM_LEVELS_DATA_CENTRE = 4;

	public const int NUM_LEVELS_MOBILE_WORKFORCE = 3;

	public const int CEO_LEVEL = 3;

	public const int LEVEL_X_VIRTUALISATION_ACHIEVEMENT = 11;

	public const int LEVEL_Y_SOCKETS_BUILT_ACHIEVEMENT = 6;

	public const int MAX_NUM_EASTER_EGGS = 10;

	public const int SCROLL_HINT_PERIOD_IN_HOURS = 24;

	public const float SCROLL_HINT_PROOF_SECONDS = 1f;

	public const int SAVE_VERSION_NUMBER = 2;

	public const float LOADING_TIMEOUT = 15f;

	public const float HACKER_SPAWN_PERIOD = 5f;

	public static string CharacterName(eDialogueCharacter zCharacter)
	{
		// The key is "CHARACTER_NAME_" followed by the enum member's name, because concatenating
		// an enum uses its ToString name.
		return LocalisationManager.GetLocalisedString("CHARACTER_NAME_" + zCharacter);
	}
}
