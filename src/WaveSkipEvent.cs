/// <summary>
/// WAVE comes from the skip button and needs the SKIP_WAVE permission; FORCE comes from the auto
/// skip and bypasses it.
/// </summary>
public class WaveSkipEvent
{
	public enum eType
	{
		FORCE,
		WAVE
	}

	public WaveSkipEvent(eType zType)
	{
		Type = zType;
	}

	public eType Type { get; private set; }
}
