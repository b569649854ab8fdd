/*
 * Checks the handbook reached from the map. A threat entry is uncovered only when the save records
 * a sighting of that threat, and only an uncovered entry opens its description and asset. The
 * sighting is added by editing the save text before play starts.
 */
using Xunit;

public class HandbookTests
{
	private const string Handbook = Play.Overlay + "Handbook/";
	private const string Threats = Handbook + "Threats/Screen/";

	[Fact]
	public void TheHandbookOpensFromTheMapAndOnlyASightedThreatsEntryCanBeShown()
	{
		// The sighting is inserted just before the closing progress tag, so it lands inside the
		// progress element.
		string lSave = Play.SaveWith((0, "ONE_STAR")).Replace("</progress>", "<threatSightings><threat type=\"WORM\" /></threatSightings></progress>");
		using (Play lPlay = new Play(zFrontend: true, zSave: lSave))
		{
			lPlay.SkipDialogue(Play.Conversation);
			lPlay.Click(Play.Map + "Main/Handbook");
			Assert.True(lPlay.IsOn(Handbook + "Main"));
			lPlay.Click(Handbook + "Main/Threats");
			lPlay.Frames(1);

			// handbookData_THREAT lists WORM, VIRUS, ...: the worm was sighted, the virus not.
			Assert.False(lPlay.IsOn(Threats + "Buttons/HandbookEntry[0]/InactiveCover"));
			Assert.True(lPlay.IsOn(Threats + "Buttons/HandbookEntry[1]/InactiveCover"));

			lPlay.Click(Threats + "Buttons/HandbookEntry[1]");
			// Clicking the covered virus entry shows no description.
			Assert.False(lPlay.IsOn(Threats + "Description"));

			lPlay.Click(Threats + "Buttons/HandbookEntry[0]");
			Assert.True(lPlay.IsOn(Threats + "Description"));
			Assert.Equal("A worm copies itself from machine to machine and heads straight for the hub.", lPlay.Label(Threats + "Description"));
			Assert.True(lPlay.IsOn(Threats + "Asset/threat_WORM"));
		}
	}
}
