/*
 * Plays through the map: which locations and level buttons a save makes available, and how
 * choosing a level and pressing Play starts it. It also covers the contact link, returning from a
 * level by quitting, and the milestone conversation that is written to the save. Most tests skip
 * the conversation first. The milestone test instead waits for it, reads it, then starts again
 * from the written save to check that it does not come back.
 */
using UnityEngine;
using Xunit;

public class MapTests
{
	[Fact]
	public void TheMapListsTheLevelsTheSaveAllowsAndPlayStartsTheChosenOne()
	{
		using (Play lPlay = new Play(zFrontend: true, zSave: Play.SaveWith((0, "TWO_STARS"))))
		{
			lPlay.SkipDialogue(Play.Conversation);
			// Office holds levels 0 and 1 (1 needs 0); the data centre's level 2 needs level 1.
			Assert.True(lPlay.IsOn(Play.Map + "Main/Office"));
			Assert.False(lPlay.IsOn(Play.Map + "Main/DataCenter"));
			Assert.False(lPlay.IsOn(Play.Map + "Main/MobileWorkforce"));

			lPlay.Click(Play.Map + "Main/Office");
			Assert.Equal(eMapLocation.OFFICE, lPlay.Get<MapLocationInfoScreen>(Play.Location).ChosenLocation);
			// The highest playable level is chosen first; level 1 is new.
			Assert.Equal(MapLevelButton.eState.UNSELECTED, lPlay.LevelButton(0).State);
			Assert.Equal(MapLevelButton.eState.SELECTED_UNLOCKED, lPlay.LevelButton(1).State);
			// With level 1, the office's second button, selected, the preview sprite is
			// preview_OFFICE_2.
			Assert.Equal("preview_OFFICE_2", lPlay.Get<UISprite>(Play.Location + "/Preview").spriteName);
			// Level 0's button shows its two stars, one after the other, each grown to its full size.
			lPlay.Frames(30);
			Assert.True(lPlay.IsOn(Play.Location + "/Buttons/LevelButton(Clone)[0]/Stars/Star2"));
			Assert.Equal(Vector3.one, lPlay.Get<Transform>(Play.Location + "/Buttons/LevelButton(Clone)[0]/Stars/Star2").localScale);
			Assert.False(lPlay.IsOn(Play.Location + "/Buttons/LevelButton(Clone)[0]/Stars/Star3"));

			// Choosing level 0 moves SELECTED to it and leaves level 1 UNLOCKED, no longer
			// SELECTED_UNLOCKED.
			lPlay.Click(Play.Location + "/Buttons/LevelButton(Clone)[0]");
			Assert.Equal(MapLevelButton.eState.SELECTED, lPlay.LevelButton(0).State);
			Assert.Equal(MapLevelButton.eState.UNLOCKED, lPlay.LevelButton(1).State);
			Assert.Equal("Learn to defend the office network.", lPlay.Label(Play.Location + "/Description"));
			Assert.Equal(MapPlayButton.eState.ACTIVE, Play.Field<MapPlayButton.eState>(lPlay.Get<MapPlayButton>(Play.Location + "/Play"), "state"));

			lPlay.Click(Play.Location + "/Play");
			// Leaving the map takes some frames. After thirty, the game scene is up with level 0
			// as the session's level.
			lPlay.Frames(30);
			Assert.True(lPlay.IsOn("Overlord/2Game"));
			Assert.False(lPlay.IsOn("Overlord/1Frontend"));
			Assert.Equal(0, lPlay.Session.CurrentLevelId);
		}
	}

	[Fact]
	public void TheContactButtonOpensTheVendorsSecurityPage()
	{
		using (Play lPlay = new Play(zFrontend: true, zSave: Play.SaveWith((0, "ONE_STAR"))))
		{
			lPlay.SkipDialogue(Play.Conversation);
			Assert.Contains("OpenURL: http://www.vendor.example/go/security", Play.Logged(() => lPlay.Click(Play.Map + "Main/ContactUs")));
		}
	}

	[Fact]
	public void AQuitFromALevelReturnsToTheMapWhereALockedLevelCannotBeChosen()
	{
		// A fresh save: level 0 has no result, so level 1 is locked.
		using (Play lPlay = new Play(zLevel: 1))
		{
			lPlay.SkipDialogue();
			// Quitting takes the pause button and then the pause page's Quit; the map must come
			// back within the limit of 300.
			lPlay.Click(Play.Hud + "Game/HudRoot/PauseButton");
			lPlay.Click(Play.Hud + "Pause/Quit");
			Assert.True(lPlay.Until(() => lPlay.IsOn("Overlord/1Frontend"), 300));
			Assert.False(lPlay.IsOn("Overlord/2Game"));

			lPlay.Click(Play.Map + "Main/Office");
			// With no result for level 0, level 1's button is UNAVAILABLE and its collider is
			// disabled, so it cannot be clicked.
			Assert.Equal(MapLevelButton.eState.UNAVAILABLE, lPlay.LevelButton(1).State);
			Assert.False(lPlay.LevelButton(1).GetComponent<Collider>().enabled);
		}
	}

	[Fact]
	public void TheMilestoneConversationShowsOnceItsLevelsAreDoneIsSavedWhenFinishedAndDoesNotShowAgain()
	{
		string lSave;
		using (Play lPlay = new Play(zFrontend: true, zSave: Play.SaveWith((0, "ONE_STAR"))))
		{
			// Sixty frames let the conversation start on its own, and the milestone is not yet in
			// the save while it is showing.
			lPlay.Frames(60);
			Assert.True(lPlay.IsOn(Play.Conversation + "Continue"));
			Assert.Equal("Good work in the office. More locations need you now.", lPlay.Label(Play.Conversation + "Text"));
			Assert.Equal("portrait_CALRANEX_TO_PLAYER", lPlay.Get<UISprite>(Play.Conversation + "Left/Portrait").spriteName);
			Assert.DoesNotContain("<milestone>1</milestone>", lPlay.SaveText);

			lPlay.SkipDialogue(Play.Conversation);
			Assert.False(lPlay.IsOn(Play.Conversation + "Continue"));
			// Five frames after the conversation ends, the save holds the milestone number and a
			// DATA_CENTRE character entry.
			lPlay.Frames(5);
			lSave = lPlay.SaveText;
			Assert.Contains("<milestone>1</milestone>", lSave);
			Assert.Contains("<character type=\"DATA_CENTRE\" />", lSave);
		}
		// Starting again from the text just written checks that the milestone is read back: the
		// map shows, level 0 keeps its one star, and the conversation does not reopen.
		using (Play lPlay = new Play(zFrontend: true, zSave: lSave))
		{
			lPlay.Frames(60);
			Assert.True(lPlay.IsOn(Play.Map + "Main/Office"));
			Assert.Equal(eLevelResult.ONE_STAR, Player.GetResultForLevel(0));
			Assert.False(lPlay.IsOn(Play.Conversation + "Continue"));
		}
	}
}
