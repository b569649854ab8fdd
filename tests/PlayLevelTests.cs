using System.Linq;
using UnityEngine;
using Xunit;

public class PlayLevelTests
{
	private const string InnerSocket = "towerSocket_INNER_NETWORK(Clone)";

	[Fact]
	public void ATowerBoughtOnASocketSpendsItsCostAndTheLevelPlaysToItsStarRatingWhichIsSaved()
	{
		using (Play lPlay = new Play(zLevel: 1))
		{
			lPlay.SkipDialogue();
			float lBefore = lPlay.Currency;
			lPlay.BuildTower(InnerSocket);
			Assert.Equal(lBefore - 50, lPlay.Currency);
			Assert.True(lPlay.IsOn(Play.World + "Towers/tower_IPS"));

			GameSessionStatsWaveReport lReport = null;
			lPlay.Session.OnGameEndEvent.AddListener(e => lReport = lPlay.Session.GetGameReport());
			Assert.True(lPlay.Until(() => lReport != null, 6000));
			Assert.True(lReport.threatsKilled > 0);
			Assert.Equal(ScoringHelper.CalculateLevelResult(lReport.score, lReport.maxScore), lReport.starRating);
			lPlay.Frames(10);
			Assert.Contains("levelId=\"1\" result=\"" + lReport.starRating + "\"", lPlay.SaveText);
		}
	}
}
