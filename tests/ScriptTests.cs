using UnityEngine;
using Xunit;

public class ScriptTests
{
	private const string BuildMenu = Play.Hud + "ContextMenus/TowerBuild/Buttons4";
	private const string Socket0 = Play.World + "TowerSockets/towerSocket_INNER_NETWORK(Clone)";
	private const string Socket1 = Play.World + "TowerSockets/towerSocket_HYBRID(Clone)";
	private const string TopBar = Play.Hud + "Script/Information/BlackBars/Top";

	[Fact]
	public void TheTutorialRunsItsCommandsInOrderEachWaitingForWhatItNamesAndEndsOnTheMap()
	{
		// A fresh save boots into level 0, whose script is levelScript_00.
		using (Play lPlay = new Play(zFrontend: true))
		{
			GameScriptExecutor lScript = lPlay.Session.ScriptExecutor;
			lPlay.Frames(100);
			// The first dialogue waits to be continued; the hud shows only its pause button.
			Assert.Equal(3, Play.Field<int>(lScript, "currentCommandIndex"));
			Assert.Equal(1f, lPlay.Get<Transform>(TopBar).localScale.y);
			Assert.Equal("Welcome aboard. Threats are heading for this office, and you are its defence.", lPlay.Label(Play.Hud + "Script/Conversation/Text"));
			Assert.False(lPlay.IsOn(Play.Hud + "Game/HudRoot/FullHud"));

			// The black bars framing the opening dialogues slide away after them.
			lPlay.SkipDialogue();
			Assert.Equal(8, Play.Field<int>(lScript, "currentCommandIndex"));
			Assert.True(lPlay.Until(() => lPlay.Get<Transform>(TopBar).localScale.y == 0f, 30));

			// tutorialBuildTower allows socket 0 only.
			lPlay.Click(Socket1);
			lPlay.Frames(2);
			Assert.False(lPlay.IsOn(BuildMenu));
			Assert.Equal(8, Play.Field<int>(lScript, "currentCommandIndex"));

			lPlay.Click(Socket0);
			lPlay.Frames(2);
			Assert.True(lPlay.IsOn(BuildMenu));
			Assert.Equal(9, Play.Field<int>(lScript, "currentCommandIndex"));

			// The IPS costs 50 and the script then awards 50.
			float lBefore = lPlay.Currency;
			lPlay.Click(BuildMenu + "/Button0");
			lPlay.Frames(2);
			Assert.True(lPlay.IsOn(Play.World + "Towers/tower_IPS"));
			Assert.Equal(lBefore, lPlay.Currency);
			Assert.Equal(14, Play.Field<int>(lScript, "currentCommandIndex"));
			Assert.False(lPlay.IsOn(BuildMenu));
			Assert.True(lPlay.IsOn(Play.Hud + "Game/HudRoot/FullHud"));

			// canDoAnything is in force: the other socket opens the build menu.
			lPlay.SkipDialogue();
			lPlay.Click(Socket1);
			lPlay.Frames(2);
			Assert.True(lPlay.IsOn(BuildMenu));

			Assert.True(lPlay.Until(() => lPlay.IsOn(Play.Hud + "Script/Conversation/Continue")));
			Assert.Equal(16, Play.Field<int>(lScript, "currentCommandIndex"));
			lPlay.SkipDialogue();
			Assert.True(lScript.IsComplete);

			Assert.True(lPlay.Until(() => lPlay.IsOn("Overlord/1Frontend"), 6000));
			Assert.False(lPlay.IsOn("Overlord/2Game"));
			Assert.Contains("levelScoreEntry levelId=\"0\"", lPlay.SaveText);
		}
	}

	[Fact]
	public void TheDataCentreLessonHoldsEachWaitUntilThePlayerTapsOrBuysWhatItNamesAndThenCompletes()
	{
		using (Play lPlay = new Play(zLevel: 2))
		{
			GameScriptExecutor lScript = lPlay.Session.ScriptExecutor;
			lPlay.SkipDialogue();
			Assert.Equal(2, Step(lScript));

			// waitUntilAnySocketSelected: a portal is not a socket, and its ISE is held back until the AMP.
			float lStart = lPlay.Currency;
			lPlay.Tap("Portals/portal_USER(Clone)");
			lPlay.Click(Play.MenuButton("UserPortalUpgrade", 1, 0));
			lPlay.Frames(2);
			Assert.Equal(lStart, lPlay.Currency);
			Assert.Equal(2, Step(lScript));
			lPlay.Tap("TowerSockets/towerSocket_OUTER_NETWORK(Clone)");
			Assert.Equal(3, Step(lScript));

			// waitUntilAnyTowerSelected: building the tower is not selecting it.
			lPlay.Click(BuildMenu + "/Button3");
			lPlay.Frames(2);
			Assert.True(lPlay.IsOn(Play.World + "Towers/tower_WSA"));
			Assert.Equal(3, Step(lScript));
			lPlay.Tap("Towers/tower_WSA");
			Assert.Equal(4, Step(lScript));

			// waitUntilAnyTowerUpgraded AMP, then 30 are awarded towards the ISE.
			lPlay.Click(Play.MenuButton("TowerUpgrade", 1, 0));
			lPlay.Frames(2);
			Assert.Equal(7, Step(lScript));
			lPlay.SkipDialogue();

			// waitUntilUserPortalSelected: a socket is not the portal, and towers are held back until the ISE.
			Assert.Equal(8, Step(lScript));
			lPlay.Tap("TowerSockets/towerSocket_INNER_NETWORK(Clone)");
			lPlay.Click(BuildMenu + "/Button0");
			lPlay.Frames(2);
			Assert.False(lPlay.IsOn(Play.World + "Towers/tower_IPS"));
			Assert.Equal(8, Step(lScript));
			lPlay.Tap("Portals/portal_USER(Clone)");
			Assert.Equal(9, Step(lScript));

			// waitUntilIseBuilt: the portal's menu open is not enough; buying the ISE is.
			lPlay.Click(Play.MenuButton("UserPortalUpgrade", 1, 0));
			lPlay.Frames(2);
			Assert.Equal(11, Step(lScript));

			// waitUntilIsePolicySet: the users come in the second wave, whose policies are offered once it has started.
			Assert.True(lPlay.Until(() => lPlay.Waves.CurrentWaveIndex == 1 && lPlay.Waves.CurrentWaveTime > 0f));
			Assert.Equal(11, Step(lScript));
			Assert.False(lScript.IsComplete);
			lPlay.Choose("Portals/portal_USER(Clone)", "UserPortalPolicy", 4, 0, "Laptop");
			Assert.True(lScript.IsComplete);
			// The level ends; the clean users, on verified laptops, pass the ISE as legitimate.
			GameSessionStatsWaveReport lReport = lPlay.PlayToEnd();
			Assert.Equal(2, lReport.goodUsersSeen);
			Assert.Equal(2, lReport.goodUsersAllowed);
		}
	}

	private static int Step(GameScriptExecutor zScript)
	{
		return Play.Field<int>(zScript, "currentCommandIndex");
	}
}
