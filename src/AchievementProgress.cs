/// <summary>
/// One reading of an achievement's logic function: the completion ratio (1 or more means complete)
/// and, for counted achievements, the count so far out of completionNum. A completionNum of 0 means
/// the achievement has no count to show.
/// </summary>
public class AchievementProgress
{
	public float completionRatio;
	public int progressCounter;
	public int completionNum;

	public AchievementProgress( float zCompletionRatio, int zProgressCounter, int zCompletionNum )
	{
		completionRatio = zCompletionRatio;
		progressCounter = zProgressCounter;
		completionNum = zCompletionNum;
	}
}
