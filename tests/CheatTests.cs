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
			GameHost.Key(KeyCode.F4);
			Assert.Equal(lBefore + 100, lPlay.Currency);

			GameHost.Key(KeyCode.Keypad9);
			Assert.True(lPlay.Until(() => lPlay.IsOn(Play.Hud + "Results"), 300));
			Assert.Contains("levelScoreEntry levelId=\"1\"", lPlay.SaveText);
		}
	}

	[Fact]
	public void UnlockAllLevelsListsLockedLevelsAsPlayable()
	{
		using (Play lPlay = new Play(new HostOptions { Frontend = true, UnlockAllLevels = true }, Play.SaveWith((0, "ONE_STAR"))))
		{
			lPlay.SkipDialogue(Play.Conversation);
			// Level 2 needs level 1, level 3 needs level 2; neither is done.
			Assert.True(lPlay.IsOn(Play.Map + "Main/DataCenter"));
			Assert.True(lPlay.IsOn(Play.Map + "Main/MobileWorkforce"));

			lPlay.Click(Play.Map + "Main/DataCenter");
			Assert.Equal(2, lPlay.LevelButton(0).LevelIndex);
			Assert.Equal(MapLevelButton.eState.SELECTED_UNLOCKED, lPlay.LevelButton(0).State);
			Assert.Equal(MapPlayButton.eState.ACTIVE, Play.Field<MapPlayButton.eState>(lPlay.Get<MapPlayButton>(Play.Location + "/Play"), "state"));
		}
	}
}
