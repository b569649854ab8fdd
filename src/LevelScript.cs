/*
 * Reads a level's script from XML into one ordered array of commands, choosing each command's
 * class by its element name under "commands". Each command is then run and checked through its own
 * execution and satisfaction handshakes.
 */
using System;
using System.Xml.Serialization;

/// <summary>
/// Root "levelScript" element holding a level's ordered command list. Each command type has an
/// element name of its own.
/// </summary>
[Serializable]
[XmlRoot("levelScript")]
public class LevelScript
{
	/// <summary>
	/// Commands keep their document order: a "dialogue" element followed by a "waitUntilTime"
	/// element gives a DialogueScriptCommand at index 0 and a WaitUntilTimeScriptCommand at index
	/// 1. A new command class needs its own XmlArrayItem line here, because XmlSerializer can read
	/// and write only the derived types listed.
	/// </summary>
	[XmlArray("commands")]
	[XmlArrayItem("dialogue", typeof(DialogueScriptCommand))]
	[XmlArrayItem("audio", typeof(AudioScriptCommand))]
	[XmlArrayItem("toggleInteractionPermission", typeof(ToggleInteractionPermissionScriptCommand))]
	[XmlArrayItem("toggleHudVisibility", typeof(ToggleHudVisiblityScriptCommand))]
	[XmlArrayItem("toggleHudOverlay", typeof(ToggleHudOverlayScriptCommand))]
	[XmlArrayItem("clearHudSelection", typeof(ClearHudSelectionScriptCommand))]
	[XmlArrayItem("awardCurrency", typeof(AwardCurrencyScriptCommand))]
	[XmlArrayItem("setScrollPoint", typeof(SetScrollPointScriptCommand))]
	[XmlArrayItem("waitUntilTime", typeof(WaitUntilTimeScriptCommand))]
	[XmlArrayItem("waitUntilSocketSelected", typeof(WaitUntilSocketSelectedScriptCommand))]
	[XmlArrayItem("waitUntilAnySocketSelected", typeof(WaitUntilAnySocketSelectedScriptCommand))]
	[XmlArrayItem("waitUntilAnyTowerSelected", typeof(WaitUntilAnyTowerSelectedScriptCommand))]
	[XmlArrayItem("waitUntilTowerBuilt", typeof(WaitUntilTowerBuiltScriptCommand))]
	[XmlArrayItem("waitUntilAnyTowerUpgraded", typeof(WaitUntilAnyTowerUpgradedScriptCommand))]
	[XmlArrayItem("waitUntilUserPortalSelected", typeof(WaitUntilUserPortalSelectedScriptCommand))]
	[XmlArrayItem("waitUntilIseBuilt", typeof(WaitUntilIseBuiltScriptCommand))]
	[XmlArrayItem("waitUntilIsePolicySet", typeof(WaitUntilIsePolicySetScriptCommand))]
	[XmlArrayItem("waitUntilHubSelected", typeof(WaitUntilHubSelectedScriptCommand))]
	[XmlArrayItem("waitUntilAnyHubUpgraded", typeof(WaitUntilAnyHubUpgradedScriptCommand))]
	public LevelScriptCommand[] Commands { get; set; }
}
