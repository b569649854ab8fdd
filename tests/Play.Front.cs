/// <summary>
/// The map's paths.
/// </summary>
public sealed partial class Play
{
	public const string Location = Map + "Location/Info";
	public const string Conversation = "Overlord/1Frontend/Script/Conversation/";

	/// <summary>The i-th level button of the open location.</summary>
	public MapLevelButton LevelButton(int zIndex)
	{
		return Get<MapLevelButton>(Location + "/Buttons/LevelButton(Clone)[" + zIndex + "]");
	}
}
