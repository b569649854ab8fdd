/*
 * Builds a tower on a save that already counts 49 towers, checks that achievement 2 becomes
 * complete and is saved on quitting to the map, and reads the profile page's ranks.
 */
using Xunit;

public class ProfileTests
{
	private const string Profile = Play.Overlay + "Profile/";

	[Fact]
	public void ATowerBuiltCompletesTheFiftyTowersAchievementWhichIsSavedAndTheProfileRankFollowsThePartnerLevels()
	{
		// 49 towers built before; level 1 done (which completes "First Steps").
		string lSave = Play.SaveWith((0, "ONE_STAR"), (1, "ONE_STAR")).Replace("</progress>", "</progress><playerGameStats overallAmountOfTowersBuilt=\"49\" />");
		using (Play lPlay = new Play(zLevel: 1, zSave: lSave))
		{
			lPlay.SkipDialogue();
			Assert.False(AchievementManager.Instance.GetAchievement(2).HasBeenCompleted);
			lPlay.BuildTower("towerSocket_INNER_NETWORK(Clone)");
			// The fiftieth tower completes achievement 2 the moment it is built.
			Assert.True(AchievementManager.Instance.GetAchievement(2).HasBeenCompleted);

			lPlay.Click(Play.Hud + "Game/HudRoot/PauseButton");
			lPlay.Click(Play.Hud + "Pause/Quit");
			Assert.True(lPlay.Until(() => lPlay.IsOn(Play.Map + "Main/Profile")));
			// Quitting to the map writes the achievement with a completion ratio of 1.
			Assert.Contains("<achievement achievementId=\"2\" completionRatio=\"1\"", lPlay.SaveText);

			lPlay.Click(Play.Map + "Main/Profile");
			lPlay.Frames(5);
			// Experience: both of its achievements done; overall one category in three.
			Assert.Equal("Gold Partner", lPlay.Label(Profile + "Main/Experience/Rank"));
			Assert.Equal("Associate", lPlay.Label(Profile + "Main/Specialization/Rank"));
			Assert.Equal("Specialist", lPlay.Label(Profile + "PartnerLevel"));
		}
	}
}
