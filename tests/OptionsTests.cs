using System;
using System.IO;
using Xunit;

public class OptionsTests
{
	private const string Options = Play.Overlay + "Options/Main/";

	[Fact]
	public void MuteAndMusicVolumeAreSavedAndErasingTheSaveEmptiesTheProgress()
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
			Assert.Contains("<options mute=\"true\" muiscVolume=\"0.25\" sfxVolume=\"1\"", lPlay.SaveText);

			lPlay.Click(Options + "EraseSave");
			lPlay.Click(Options + "DeleteSaveOverlay/Confirm");
			lPlay.Frames(2);
			Assert.Empty(Player.Data.progress.levelScores);
			Assert.DoesNotContain("levelScoreEntry", lPlay.SaveText);
			Assert.Contains("<versionNumber>2</versionNumber>", lPlay.SaveText);
		}
	}

	[Fact]
	public void ThePrivacyLinkAndASightedDefencesHandbookLinkOpenTheirUrls()
	{
		string lSave = Play.SaveWith((0, "ONE_STAR")).Replace("</progress>", "<towerSightings><tower type=\"IPS\" /></towerSightings></progress>");
		TextWriter lConsole = Console.Out;
		StringWriter lLog = new StringWriter();
		Console.SetOut(lLog);
		try
		{
			using (Play lPlay = new Play(zFrontend: true, zSave: lSave))
			{
				lPlay.SkipDialogue(Play.Conversation);
				lPlay.Click(Play.Map + "Main/Options");
				lPlay.Click(Options + "Privacy");
				Assert.Contains("OpenURL: http://www.vendor.example/web/mobile/privacy.html", lLog.ToString());

				lPlay.Click(Options + "Close");
				lPlay.Click(Play.Map + "Main/Handbook");
				lPlay.Click(Play.Overlay + "Handbook/Main/Defences");
				lPlay.Click(Play.Overlay + "Handbook/Defences/Screen/Buttons/HandbookEntry[0]");
				lPlay.Click(Play.Overlay + "Handbook/Defences/Screen/Link");
				Assert.Contains("OpenURL: https://example.com/defence/ips", lLog.ToString());
			}
		}
		finally
		{
			Console.SetOut(lConsole);
		}
	}
}
