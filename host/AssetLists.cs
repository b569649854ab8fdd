/*
 * Two tables map a serialized field name to a Resources path; a caller looks the path up by field
 * name, or uses a constant directly, and passes it to Load, which returns the TextAsset or null.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The asset-list TextAssets that the editor sets on DataLibrary and AssetLibrary: the serialized
/// field's name and the list's path under Assets/Resources.
/// </summary>
public static class AssetLists
{
	/// <summary>
	/// Each path leaves out the Resources/ prefix and the file extension, as Resources.Load takes
	/// them.
	/// </summary>
	public static readonly Dictionary<string, string> Data = new Dictionary<string, string>
	{
		{ "levelDataAssetListFile", "AssetLists/levelData" },
		{ "levelScriptAssetListFile", "AssetLists/levelScript" },
		{ "frontendScriptAssetListFile", "AssetLists/frontendScript" },
		{ "frontendScriptMilestoneAssetListFile", "AssetLists/frontendScriptMilestone" },
		{ "interactionPermissionDefinitionAssetList", "AssetLists/interactionPermissionDefinition" },
		{ "balanceDataListFile", "AssetLists/balanceData" },
		{ "achievementDataListFile", "AssetLists/achievementData" },
		{ "handbookDataListFile", "AssetLists/handbookData" },
		{ "mapLocationDataListFile", "AssetLists/mapLocationData" },
		{ "playerPartnerLevelDataListFile", "AssetLists/playerPartnerLevelData" },
		{ "definitionDataListFile", "AssetLists/definitionData" },
		{ "audioDataListFile", "AssetLists/audioData" },
	};

	/// <summary>
	/// Named as constants as well as listed in Assets, so a list can be loaded by its path without
	/// knowing the field name.
	/// </summary>
	public const string GameBackgrounds = "AssetLists/gameBackground";
	public const string WorldEntities = "AssetLists/worldEntity";
	public const string Audio = "AssetLists/audio";
	public const string HandbookEntities = "AssetLists/handbookEntity";

	public static readonly Dictionary<string, string> Assets = new Dictionary<string, string>
	{
		{ "gameBackgroundAssetListFile", GameBackgrounds },
		{ "worldEntityAssetListFile", WorldEntities },
		{ "audioAssetListFile", Audio },
		{ "handbookEntityAssetListFile", HandbookEntities },
	};

	public static TextAsset Load(string zPath)
	{
		TextAsset lList = Resources.Load<TextAsset>(zPath);
		// A missing list is only logged, not thrown: the caller gets null and must check it
		// itself.
		if (lList == null)
		{
			Debug.LogError("No asset list at Resources/" + zPath);
		}
		return lList;
	}
}
