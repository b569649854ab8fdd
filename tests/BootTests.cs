/*
 * Checks start-up: with no save given, the game boots straight into the tutorial level and no
 * Loading object is left. A save that records a result for level 0 opens the map instead, where
 * pressing Escape sets the host's quit request.
 */
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void FreshSaveBootsIntoTheTutorialTheDefaultStartWithFinishedTutorialShowsTheMapAndEscapeQuits()
	{
		using (Play lPlay = new Play(zFrontend: true))
		{
			Assert.True(lPlay.IsOn("Overlord/2Game"));
			Assert.True(GameHost.Find("Loading") == null);
			Assert.False(lPlay.IsOn("Overlord/1Frontend"));
			Assert.Equal(GameConstants.TUTORIAL_LEVEL_INDEX, Play.Field<GameSession>(lPlay.Get<Game>("Overlord/2Game"), "gameSession").CurrentLevelId);
		}
		using (Play lPlay = new Play(zSave: Play.SaveWith((0, "ONE_STAR"))))
		{
			Assert.True(lPlay.IsOn("Overlord/1Frontend"));
			Assert.False(lPlay.IsOn("Overlord/2Game"));
			Assert.True(lPlay.IsOn(Play.Map + "Main/Office"));
			Assert.False(GameHost.QuitRequested);
			GameHost.Key(KeyCode.Escape);
			Assert.True(GameHost.QuitRequested);
		}
	}
}
