/*
 * Checks the options page, reached from the map and from the pause page. Mute and music volume
 * must reach the music source and the save. Erasing the save empties progress on the map and
 * restarts the tutorial when done from a level. The tests also cover an SFX volume change while a
 * sound loop fades, and the URLs that the privacy and handbook links open.
 */
using UnityEngine;
using Xunit;

public class OptionsTests
{
	private const string Options = Play.Overlay + "Options/Main/";

	[Fact]
	public void MuteAndMusicVolumeActOnTheMusicAndAreSavedAndErasingTheSaveEmptiesTheProgress()
	{
		using (Play lPlay = new Play(zFrontend: true, zSave: Play.SaveWith((0, "ONE_STAR"), (1, "TWO_STARS"))))
		{
			lPlay.Click(Play.Map + "Main/Options");
			lPlay.Frames(2);
			lPlay.Click(Options + "Mute");
			// The player drags the music slider to a quarter.
			lPlay.Get<UISlider>(Options + "MusicVolume").value = 0.25f;
			lPlay.Frames(2);
			Assert.True(PlayerOptions.Instance.Mute);
			// The map's music plays on, muted and at the slider's volume.
			AudioSource lMusic = lPlay.Get<AudioSource>("SoundManager");
			Assert.True(lMusic.isPlaying);
			Assert.Equal("frontend_BACKGROUND", lMusic.clip.name);
			Assert.True(lMusic.mute);
			Assert.Equal(0.25f, lMusic.volume);
			// The save records mute, the music volume and the SFX volume, which stays at its full
			// 1.
			Assert.Contains("<options mute=\"true\" muiscVolume=\"0.25\" sfxVolume=\"1\"", lPlay.SaveText);

			// Erasing needs a confirm on the delete overlay. Afterwards the level scores are empty
			// both in memory and in the saved text, while the version number is still written.
			lPlay.Click(Options + "EraseSave");
			lPlay.Click(Options + "DeleteSaveOverlay/Confirm");
			lPlay.Frames(2);
			Assert.Empty(Player.Data.progress.levelScores);
			Assert.DoesNotContain("levelScoreEntry", lPlay.SaveText);
			Assert.Contains("<versionNumber>2</versionNumber>", lPlay.SaveText);
		}
	}

	[Fact]
	public void AnSfxVolumeSetOnThePausePageWhileALoopFadesOutLetsTheLoopStop()
	{
		using (Play lPlay = new Play(zLevel: 1))
		{
			lPlay.SkipDialogue();
			// The loop appears under the sound manager once the worms start moving, so the test
			// waits for it before reading its source.
			Assert.True(lPlay.Until(() => lPlay.IsOn("SoundManager/WORM_Moving")));
			AudioSource lLoop = lPlay.Get<AudioSource>("SoundManager/WORM_Moving");
			// The worms' loop fades in, plays at full volume, and fades out as they reach the hub unopposed.
			Assert.True(lPlay.Until(() => lLoop.volume < 0.6f));
			Assert.True(lPlay.Until(() => lLoop.volume == SoundManager.kFULL_VOLUME));
			Assert.True(lPlay.Until(() => lLoop.volume < 0.6f));
			lPlay.Click(Play.Hud + "Game/HudRoot/PauseButton");
			lPlay.Click(Play.Hud + "Pause/Options");
			// The SFX volume changes while the loop is fading out; after resuming, the loop must
			// stop playing within the limit of 100.
			lPlay.Get<UISlider>(Options + "SfxVolume").value = 0.5f;
			lPlay.Click(Options + "Close");
			lPlay.Click(Play.Hud + "Pause/Resume");
			Assert.True(lPlay.Until(() => !lLoop.isPlaying, 100));
		}
	}

	[Fact]
	public void ErasingTheSaveFromThePausePageRestartsAtTheTutorial()
	{
		using (Play lPlay = new Play(zLevel: 1, zSave: Play.SaveWith((0, "ONE_STAR"))))
		{
			lPlay.SkipDialogue();
			lPlay.Click(Play.Hud + "Game/HudRoot/PauseButton");
			lPlay.Click(Play.Hud + "Pause/Options");
			lPlay.Click(Options + "EraseSave");
			lPlay.Click(Options + "DeleteSaveOverlay/Confirm");
			// Erasing from inside a level ends with the session on the tutorial level, polled with
			// a limit of 300.
			Assert.True(lPlay.Until(() => lPlay.Session.CurrentLevelId == GameConstants.TUTORIAL_LEVEL_INDEX, 300));
		}
	}

	[Fact]
	public void ThePrivacyLinkAndASightedDefencesHandbookLinkOpenTheirUrls()
	{
		// An IPS tower sighting is added to the progress element, so the first entry of the
		// defences handbook can be opened.
		string lSave = Play.SaveWith((0, "ONE_STAR")).Replace("</progress>", "<towerSightings><tower type=\"IPS\" /></towerSightings></progress>");
		using (Play lPlay = new Play(zFrontend: true, zSave: lSave))
		{
			lPlay.SkipDialogue(Play.Conversation);
			lPlay.Click(Play.Map + "Main/Options");
			Assert.Contains("OpenURL: http://www.vendor.example/web/mobile/privacy.html", Play.Logged(() => lPlay.Click(Options + "Privacy")));

			lPlay.Click(Options + "Close");
			lPlay.Click(Play.Map + "Main/Handbook");
			lPlay.Click(Play.Overlay + "Handbook/Main/Defences");
			lPlay.Click(Play.Overlay + "Handbook/Defences/Screen/Buttons/HandbookEntry[0]");
			// The defences page's link follows the selected entry, and with IPS chosen it opens
			// that entry's page.
			Assert.Contains("OpenURL: https://example.com/defence/ips", Play.Logged(() => lPlay.Click(Play.Overlay + "Handbook/Defences/Screen/Link")));
		}
	}
}
