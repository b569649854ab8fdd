using System;
using System.IO;
using Xunit;

public class AnalyticsTests
{
	[Fact]
	public void TheDebugLogSinkLogsTheLevelStartedAsTheGameRuns()
	{
		TextWriter lConsole = Console.Out;
		StringWriter lLog = new StringWriter();
		Console.SetOut(lLog);
		try
		{
			using (Play lPlay = new Play(zLevel: 1, zSave: Play.SaveWith((0, "ONE_STAR"))))
			{
				Assert.Contains("ANALYTICS - ALLOWED: levelStarted \n\t| level : 1 |", lLog.ToString());
			}
		}
		finally
		{
			Console.SetOut(lConsole);
		}
	}

	[Fact]
	public void AKeyIsLocalisedFromTheLanguageDataAndAMissingOrEmptyOneIsMarked()
	{
		using (Play lPlay = new Play(zFrontend: true, zSave: Play.SaveWith((0, "ONE_STAR"))))
		{
			// The language data holds two keys (its lookup rebuilt as the manager builds it on waking).
			lPlay.Restart(zFrontend: true, zBeforeFirstFrame: () =>
			{
				Language lEnglish = lPlay.Get<LocalisationManager>("LocalisationManager").localisationData.languages[0];
				lEnglish.keys = new string[] { "CHARACTER_NAME_CALRANEX_TO_PLAYER", "EMPTY" };
				lEnglish.translations = new string[] { "Advisor", "" };
				lEnglish.OptimiseForLookup();
			});
			// The milestone conversation names its speaker through the localisation.
			Assert.Equal("Advisor", lPlay.Label("Overlord/1Frontend/Script/Conversation/Left/Name"));
			Assert.Equal("###_NO_STRING", LocalisationManager.GetLocalisedString("EMPTY"));
			Assert.Equal("###NO_SUCH_KEY NOT FOUND", LocalisationManager.GetLocalisedString("NO_SUCH_KEY"));
		}
	}
}
