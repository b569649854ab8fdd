using System.IO;

/// <summary>
/// The frontend's helpers: a start with boot flags, and the map's paths.
/// </summary>
public sealed partial class Play
{
	public const string Location = Map + "Location/Info";
	public const string Conversation = "Overlord/1Frontend/Script/Conversation/";

	/// <summary>
	/// As the other start, with the boot profile's flags that zOptions sets (its SaveFolder is this Play's).
	/// </summary>
	public Play(HostOptions zOptions, string zSave = null)
	{
		Directory.CreateDirectory(SaveFolder);
		if (zSave != null)
		{
			File.WriteAllText(Path.Combine(SaveFolder, "save.xml"), zSave);
		}
		zOptions.SaveFolder = SaveFolder;
		GameHost.Start(zOptions);
		GameHost.Boot();
		GameHost.RunFrames(30);
	}

	/// <summary>The i-th level button of the open location.</summary>
	public MapLevelButton LevelButton(int zIndex)
	{
		return Get<MapLevelButton>(Location + "/Buttons/LevelButton(Clone)[" + zIndex + "]");
	}

	/// <summary>Clicks through the map's conversation, if one is showing.</summary>
	public void SkipMapDialogue()
	{
		Frames(2);
		while (IsOn(Conversation + "Continue"))
		{
			Click(Conversation + "Continue");
			Frames(2);
		}
	}
}
