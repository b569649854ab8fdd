/*
 * Drives the debug cheats through key presses and launch flags, and checks their effects on
 * currency, level results, the map's level buttons, achievements and the handbook. Each test
 * builds a Play inside a using block, so it is disposed even when an assertion fails, and skips
 * the opening dialogue before pressing keys.
 */
using UnityEngine;
using Xunit;

public class CheatTests
{
	[Fact]
	public void KeyCheatsAwardCurrencyAndEndTheLevel()
	{
		using (Play lPlay = new Play(zLevel: 1))
		{
			lPlay.SkipDialogue();
			float lBefore = lPlay.Currency;
			// Compared with the value read just before the key press, so the check holds whatever
			// currency the level starts with: F4 adds exactly 100.
			GameHost.Key(KeyCode.F4);
			Assert.Equal(lBefore + 100, lPlay.Currency);

			GameHost.Key(KeyCode.Keypad9);
			// Keypad9 ends the level, and the results screen appears only after some frames, so
			// the test polls with Until (limit 300). Once it shows, the saved text must hold a
			// score entry for level 1.
			Assert.True(lPlay.Until(() => lPlay.IsOn(Play.Hud + "Results"), 300));
			Assert.Contains("levelScoreEntry levelId=\"1\"", lPlay.SaveText);
		}
	}

	[Fact]
	public void UnlockAllLevelsListsLockedLevelsAsPlayableAndAllTheMoniesStartsALevelWith9999()
	{
		// The arguments are parsed as from a command line, and each --flag pair turns on one named
		// cheat, here two of them.
		using (Play lPlay = new Play(HostOptions.Parse(new[] { "--frontend", "--flag", "unlockAllLevels", "--flag", "allTheMonies" }), Play.SaveWith((0, "ONE_STAR"))))
		{
			lPlay.SkipDialogue(Play.Conversation);
			// Level 2 needs level 1, level 3 needs level 2; neither is done.
			Assert.True(lPlay.IsOn(Play.Map + "Main/DataCenter"));
			Assert.True(lPlay.IsOn(Play.Map + "Main/MobileWorkforce"));

			lPlay.Click(Play.Map + "Main/DataCenter");
			// Level 2 shows as SELECTED_UNLOCKED although its prerequisite, level 1, has no
			// result; that is the unlockAllLevels flag at work.
			Assert.Equal(2, lPlay.LevelButton(0).LevelIndex);
			Assert.Equal(MapLevelButton.eState.SELECTED_UNLOCKED, lPlay.LevelButton(0).State);
			Assert.Equal(MapPlayButton.eState.ACTIVE, Play.Field<MapPlayButton.eState>(lPlay.Get<MapPlayButton>(Play.Location + "/Play"), "state"));

			lPlay.Click(Play.Location + "/Play");
			Assert.True(lPlay.Until(() => lPlay.IsOn("Overlord/2Game"), 60));
			// With allTheMonies on, the level starts with exactly 9999 currency.
			Assert.Equal(9999, lPlay.Currency);
		}
	}

	[Fact]
	public void MapCheatsCompleteAnAchievementUnlockEveryLevelAndFillTheHandbook()
	{
		using (Play lPlay = new Play(zFrontend: true, zSave: Play.SaveWith((0, "ONE_STAR"))))
		{
			lPlay.SkipDialogue(Play.Conversation);
			// Alpha9 forces the first achievement ("First Steps", which needs level 1).
			GameHost.Key(KeyCode.Alpha9);
			lPlay.Frames(2);
			Assert.Equal("First Steps", lPlay.Label(Play.Overlay + "AchievementPopup/Name"));
			Assert.Contains("<achievement achievementId=\"1\" completionRatio=\"1\"", lPlay.SaveText);

			// Keypad2 unlocks every level: afterwards the mobile workforce location is shown and
			// its second level button can be selected rather than being UNAVAILABLE.
			GameHost.Key(KeyCode.Keypad2);
			lPlay.Frames(2);
			Assert.True(lPlay.IsOn(Play.Map + "Main/MobileWorkforce"));
			lPlay.Click(Play.Map + "Main/MobileWorkforce");
			Assert.Equal(MapLevelButton.eState.SELECTED, lPlay.LevelButton(1).State);

			// Keypad3 fills the handbook: threat entry 4, which would otherwise stay covered until
			// sighted, has no inactive cover afterwards.
			GameHost.Key(KeyCode.Keypad3);
			lPlay.Click(Play.Map + "Location/Info/Close");
			lPlay.Click(Play.Map + "Main/Handbook");
			lPlay.Click(Play.Overlay + "Handbook/Main/Threats");
			Assert.False(lPlay.IsOn(Play.Overlay + "Handbook/Threats/Screen/Buttons/HandbookEntry[4]/InactiveCover"));
		}
	}
}
