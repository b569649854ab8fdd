/*
 * Checks save loading on frontend launches: a save with another version number is dropped, so the
 * launch boots a fresh game. When save.xml cannot be parsed, backupSave.xml is read instead,
 * restoring level 0's one-star result and opening the map.
 */
using System.IO;
using Xunit;

public class SaveTests
{
	[Fact]
	public void ASaveOfAnotherVersionIsDiscardedAndTheBackupStandsInForAnUnreadableSave()
	{
		string lFinished = Play.SaveWith((0, "ONE_STAR"));
		using (Play lPlay = new Play(zFrontend: true, zSave: lFinished.Replace("<versionNumber>2<", "<versionNumber>1<")))
		{
			// Nothing finished: a fresh save boots into the tutorial.
			Assert.True(lPlay.IsOn("Overlord/2Game"));
			Assert.Empty(Player.Data.progress.levelScores);

			File.WriteAllText(lPlay.SaveFile("save.xml"), "<playerData><versionNumber>2</version");
			File.WriteAllText(lPlay.SaveFile("backupSave.xml"), lFinished);
			lPlay.Restart(zFrontend: true);
			Assert.True(lPlay.IsOn(Play.Map + "Main/Office"));
			Assert.Equal(eLevelResult.ONE_STAR, Player.GetResultForLevel(0));
		}
	}
}
