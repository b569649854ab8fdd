using Xunit;

public class AnalyticsTests
{
	[Fact]
	public void TheDebugLogSinkLogsTheLevelStartedAsTheGameRuns()
	{
		Assert.Contains("ANALYTICS - ALLOWED: levelStarted \n\t| level : 1 |", Play.Logged(() => new Play(zLevel: 1, zSave: Play.SaveWith((0, "ONE_STAR"))).Dispose()));
	}

	[Fact]
	public void AKeyIsLocalisedFromTheProgramsLanguageTableAndAMissingOneIsMarked()
	{
		using (Play lPlay = new Play(zFrontend: true, zSave: Play.SaveWith((0, "ONE_STAR"))))
		{
			// The milestone conversation names its speaker through the localisation.
			Assert.Equal("Calranex", lPlay.Label("Overlord/1Frontend/Script/Conversation/Left/Name"));
			Assert.Equal("###NO_SUCH_KEY NOT FOUND", LocalisationManager.GetLocalisedString("NO_SUCH_KEY"));

			// A label that carries its key takes its text from the table once shown.
			lPlay.SkipDialogue(Play.Conversation);
			lPlay.Click(Play.Map + "Main/Options");
			lPlay.Click(Play.Overlay + "Options/Main/Credits");
			Assert.Equal("Credits: made by a small team who like networks kept safe.", lPlay.Label(Play.Overlay + "Options/Credits/Text"));
		}
	}
}
