using Xunit;

public class ScriptTests
{
	private const string BuildMenu = Play.Hud + "ContextMenus/TowerBuild/Buttons4";
	private const string Socket0 = Play.World + "TowerSockets/towerSocket_INNER_NETWORK(Clone)";
	private const string Socket1 = Play.World + "TowerSockets/towerSocket_HYBRID(Clone)";

	[Fact]
	public void TheTutorialRunsItsCommandsInOrderEachWaitingForWhatItNamesAndEndsOnTheMap()
	{
		// A fresh save boots into level 0, whose script is levelScript_00.
		using (Play lPlay = new Play(zFrontend: true))
		{
			GameScriptExecutor lScript = lPlay.Session.ScriptExecutor;
			lPlay.Frames(100);
			// The first dialogue waits to be continued; the hud shows only its pause button.
			Assert.Equal(2, Play.Field<int>(lScript, "currentCommandIndex"));
			Assert.Equal("Welcome aboard. Threats are heading for this office, and you are its defence.", lPlay.Label(Play.Hud + "Script/Conversation/Text"));
			Assert.False(lPlay.IsOn(Play.Hud + "Game/HudRoot/FullHud"));

			lPlay.SkipDialogue();
			Assert.Equal(6, Play.Field<int>(lScript, "currentCommandIndex"));

			// tutorialBuildTower allows socket 0 only.
			lPlay.Click(Socket1);
			lPlay.Frames(2);
			Assert.False(lPlay.IsOn(BuildMenu));
			Assert.Equal(6, Play.Field<int>(lScript, "currentCommandIndex"));

			lPlay.Click(Socket0);
			lPlay.Frames(2);
			Assert.True(lPlay.IsOn(BuildMenu));
			Assert.Equal(7, Play.Field<int>(lScript, "currentCommandIndex"));

			// The IPS costs 50 and the script then awards 50.
			float lBefore = lPlay.Currency;
			lPlay.Click(BuildMenu + "/Button0");
			lPlay.Frames(2);
			Assert.True(lPlay.IsOn(Play.World + "Towers/tower_IPS"));
			Assert.Equal(lBefore, lPlay.Currency);
			Assert.Equal(12, Play.Field<int>(lScript, "currentCommandIndex"));
			Assert.False(lPlay.IsOn(BuildMenu));
			Assert.True(lPlay.IsOn(Play.Hud + "Game/HudRoot/FullHud"));

			// canDoAnything is in force: the other socket opens the build menu.
			lPlay.SkipDialogue();
			lPlay.Click(Socket1);
			lPlay.Frames(2);
			Assert.True(lPlay.IsOn(BuildMenu));

			Assert.True(lPlay.Until(() => lPlay.IsOn(Play.Hud + "Script/Conversation/Continue")));
			Assert.Equal(14, Play.Field<int>(lScript, "currentCommandIndex"));
			lPlay.SkipDialogue();
			Assert.True(lScript.IsComplete);

			Assert.True(lPlay.Until(() => lPlay.IsOn("Overlord/1Frontend"), 6000));
			Assert.False(lPlay.IsOn("Overlord/2Game"));
			Assert.Contains("levelScoreEntry levelId=\"0\"", lPlay.SaveText);
		}
	}
}
