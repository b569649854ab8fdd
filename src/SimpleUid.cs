/// <summary>
/// Ids unique within a run: counting up from 1, so InvalidUid (0) is never handed out.
/// </summary>
public static class SimpleUid
{
	public const int InvalidUid = 0;

	private static int lastUid = InvalidUid;

	public static int NewUid
	{
		get
		{
			lastUid++;
			return lastUid;
		}
	}

	public static bool IsValid(int zUid)
	{
		return zUid != InvalidUid;
	}
}
