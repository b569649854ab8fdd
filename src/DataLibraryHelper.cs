/*
 * Builds the string keys that DataLibrary hands to its loaders. Per-level keys pad the id to at
 * least two digits with ToString("00"), and enum-based keys append the enum through string.Format.
 * The other keys are fixed names, and string.Format given no arguments returns its text unchanged.
 */
using UnityEngine;


public static class DataLibraryHelper
{
	// Build the level data key
	public static string BuildLevelDataKey(int zLevelId)
	{
		// Level 7 gives levelData_07, while ids of three or more digits keep all of them, so 123
		// gives levelData_123.
		return string.Format("levelData_{0}", zLevelId.ToString("00"));
	}

	// ------------------------------------------------------------

	public static string BuildLevelScriptKey(int zLevelId)
	{
		return string.Format("levelScript_{0}", zLevelId.ToString("00"));
	}

	// ------------------------------------------------------------

	public static string BuildFrontendScriptKey(int zLevelId)
	{
		return string.Format("frontendScript_{0}", zLevelId.ToString("00"));
	}
	
	// ------------------------------------------------------------

	public static string BuildBalanceDataKey()
	{
		return string.Format("balanceData");
	}

	// ------------------------------------------------------------
	
	public static string BuildAchievementDataKey()
	{
		return string.Format("achievementData");
	}

	// ------------------------------------------------------------

	public static string BuildHandbookDataKey(eEntityHandbookType type)
	{
		// An enum argument formats as its member name, or as its number if the value has no
		// defined name.
		return string.Format("handbookData_{0}", type);
	}

	// ------------------------------------------------------------

	public static string BuildMapLocationKey(eMapLocation location)
	{
		return string.Format("mapLocation_{0}", location);
	}

	// ------------------------------------------------------------

	public static string BuildPlayerPartnerLevelDataKey()
	{
		return string.Format("playerPartnerLevelData");
	}
	
	// ------------------------------------------------------------

	public static string BuildFrontendScriptMilestoneKey()
	{
		return string.Format("frontendScriptMilestones");
	}

	// ------------------------------------------------------------

	public static string BuildDefinitionDataKey()
	{
		return string.Format("definitionData");
	}

	// ------------------------------------------------------------

	public static string BuildAudioDataKey()
	{
		return string.Format("audioData");
	}
	
	// ------------------------------------------------------------

	public static string BuildEasterEggDataKey()
	{
		// Fixed key for easter egg data, built in the same form as the other single-asset keys.
		return string.Format("easterEggData");
	}
}
