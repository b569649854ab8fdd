/// <summary>
/// Star rating from a score against the most it could have been. A finished level earns at least
/// one star: game over records no result, and NO_STARS in the save means "not yet completed"
/// (prerequisites, the tutorial at boot, the map's new-level marker all read it so).
/// </summary>
public static class ScoringHelper
{
	/// <summary>
	/// Proportions of maxScore from which two and three stars are given. Three stars stop short of
	/// every point, which is why a perfect wave also asks for no hub infection.
	/// </summary>
	private const float TWO_STARS_THRESHOLD = 0.6f;
	private const float THREE_STARS_THRESHOLD = 0.9f;

	/// <summary>
	/// E.g. 900 of 1000 gives three stars, 600 of 1000 two, 599 of 1000 one. A maxScore of zero
	/// (nothing in the wave to score) gives three stars, as nothing was missed.
	/// </summary>
	public static eLevelResult CalculateLevelResult( int zScore, int zMaxScore )
	{
		if( zMaxScore <= 0 )
		{
			return eLevelResult.THREE_STARS;
		}

		float proportion = (float)zScore / zMaxScore;

		if( proportion >= THREE_STARS_THRESHOLD )
		{
			return eLevelResult.THREE_STARS;
		}

		if( proportion >= TWO_STARS_THRESHOLD )
		{
			return eLevelResult.TWO_STARS;
		}

		return eLevelResult.ONE_STAR;
	}

	/// <summary>
	/// Any star at all means the level was completed.
	/// </summary>
	public static bool IsResultComplete( eLevelResult zResult )
	{
		return zResult != eLevelResult.NO_STARS;
	}

	public static bool IsResultPerfect( eLevelResult zResult )
	{
		return zResult == eLevelResult.THREE_STARS;
	}

	/// <summary>
	/// Strictly better: an equal result is not.
	/// </summary>
	public static bool IsResultBetter( eLevelResult zResult, eLevelResult zThan )
	{
		return zResult > zThan;
	}
}
