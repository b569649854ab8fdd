/// <summary>
/// Raised by a hacker when it spawns threats: they start on its path, at its progress, in its
/// wave.
/// </summary>
public class HackerSpawnThreatsEvent
{
	public string pathId;
	public float pathProgress;
	public int hackerWaveIndex;
}
