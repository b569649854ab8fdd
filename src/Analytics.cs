/*
 * Defines the analytics front end used by the rest of the game. Each static Report method builds a
 * fresh string dictionary from its arguments, using ToString so that enums become their member
 * names and bools become "True" or "False". It then passes that dictionary, an event type and a
 * fixed identifier to Record on the current Singleton<Analytics> instance. Subclasses decide what
 * Record does. NullAnalytics and DebugLogAnalytics install themselves as that instance when
 * constructed, so one of them must exist before any report is made.
 */
using UnityEngine;

using System.Collections.Generic;

public abstract class Analytics : Singleton<Analytics>
{
	/// <summary>
	/// Backend hook for an event that carries only an identifier; zType lets an implementation
	/// filter by event category.
	/// </summary>
	protected abstract void Record(eAnalyticsType zType, string zInput);
	/// <summary>
	/// Backend hook for the key/value pairs a report method built; every call gets a newly created
	/// dictionary, so nothing is shared between reports.
	/// </summary>
	protected abstract void Record(eAnalyticsType zType, string zInput, Dictionary<string, string> zParameters);

	/// <summary>
	/// The "result" value is the star rating's enum member name and "perfect" is the bool text;
	/// both come from the passed report, not from the whole-game report.
	/// </summary>
	public static void ReportLevelCompleted(int zLevel, GameSessionStatsWaveReport zReport)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("level", zLevel.ToString());
		parameters.Add("result", zReport.starRating.ToString());
		parameters.Add("perfect", zReport.perfect.ToString());

		string identifier = "levelComplete";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.LEVEL_COMPLETE, identifier, parameters);
	}

	/// <summary>
	/// Sends only the level number; AnalyticsLogic calls this right after storing the level id.
	/// </summary>
	public static void ReportLevelStarted(int zLevel)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("level", zLevel.ToString());

		string identifier = "levelStarted";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.LEVEL_STARTED, identifier, parameters);
	}

	/// <summary>
	/// Failure, quit and restart send the same level and wave pair and differ only in event type
	/// and identifier; from AnalyticsLogic, a wave of -1 means no wave has started since the last
	/// level ended.
	/// </summary>
	public static void ReportLevelFailed(int zLevel, int zWave)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("level", zLevel.ToString());
		parameters.Add("wave", zWave.ToString());

		string identifier = "levelFailed";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.LEVEL_FAILED, identifier, parameters);
	}

	public static void ReportLevelQuit(int zLevel, int zWave)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("level", zLevel.ToString());
		parameters.Add("wave", zWave.ToString());

		string identifier = "levelQuit";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.LEVEL_QUIT, identifier, parameters);
	}

	public static void ReportLevelRestarted(int zLevel, int zWave)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("level", zLevel.ToString());
		parameters.Add("wave", zWave.ToString());

		string identifier = "levelRestart";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.LEVEL_RESTART, identifier, parameters);
	}

	/// <summary>
	/// The screen value is the enum member's name, so renaming a menu page identity changes what
	/// gets reported.
	/// </summary>
	public static void ReportScreenVisited(eMenuPageIdentity zPageIdentity)
	{
		string screen = zPageIdentity.ToString();

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("screen", screen);

		string identifier = "screenVisited";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.SCREEN_VISIT, identifier, parameters);
	}

	public static void ReportAchievementUnlocked(int zAchievementId)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("achievement", zAchievementId.ToString());

		// The id must resolve to an entry, because Name is read from the lookup result with no
		// null check.
		AchievementData achievementData = DataLibrary.Instance.GetAchievementData();
		AchievementDataEntry achievement = achievementData.GetAchievement(zAchievementId);

		parameters.Add("name", achievement.Name);

		string identifier = "achievementUnlocked";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.ACHIEVEMENT_UNLOCK, identifier, parameters);
	}

	public static void ReportPopupClicked(string zPopupId)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("popup", zPopupId);

		string identifier = "popupClicked";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.POPUP_CLICK, identifier, parameters);
	}

	/// <summary>
	/// Killed and trashed threats share this parameter layout and are told apart only by event type
	/// and identifier.
	/// </summary>
	public static void ReportThreatKilled(eThreatType zThreat, int zLevel, int zWave)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("threat", zThreat.ToString());
		parameters.Add("level", zLevel.ToString());
		parameters.Add("wave", zWave.ToString());

		string identifier = "threatKilled";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.THREAT_KILL, identifier, parameters);
	}

	public static void ReportThreatTrashed(eThreatType zThreat, int zLevel, int zWave)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("threat", zThreat.ToString());
		parameters.Add("level", zLevel.ToString());
		parameters.Add("wave", zWave.ToString());

		string identifier = "threatTrashed";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.THREAT_TRASHED, identifier, parameters);
	}

	/// <summary>
	/// The "traffic" value is the traffic type's member name, followed by the level and wave it
	/// happened in.
	/// </summary>
	public static void ReportTrafficKilled(eTrafficType zTraffic, int zLevel, int zWave)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("traffic", zTraffic.ToString());
		parameters.Add("level", zLevel.ToString());
		parameters.Add("wave", zWave.ToString());

		string identifier = "trafficKilled";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.TRAFFIC_KILL, identifier, parameters);
	}

	public static void ReportTowerBuilt(eTowerType zTower, int zLevel, int zWave)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("tower", zTower.ToString());
		parameters.Add("level", zLevel.ToString());
		parameters.Add("wave", zWave.ToString());

		string identifier = "towerBuilt";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.TOWER_BUILD, identifier, parameters);
	}

	/// <summary>
	/// Both the upgrade kind and the tower type are sent, so the same upgrade on different towers
	/// stays distinguishable.
	/// </summary>
	public static void ReportTowerUpgraded(eTowerUpgradeType zUpgrade, eTowerType zTower, int zLevel, int zWave)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("upgrade", zUpgrade.ToString());
		parameters.Add("tower", zTower.ToString());
		parameters.Add("level", zLevel.ToString());
		parameters.Add("wave", zWave.ToString());

		string identifier = "towerUpgraded";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.TOWER_UPGRADE, identifier, parameters);
	}

	public static void ReportHubUpgraded(eHubUpgradeType zUpgrade, eHubType zHub, int zLevel, int zWave)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("upgrade", zUpgrade.ToString());
		parameters.Add("hub", zHub.ToString());
		parameters.Add("level", zLevel.ToString());
		parameters.Add("wave", zWave.ToString());

		string identifier = "hubUpgraded";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.HUB_UPGRADE, identifier, parameters);
	}

	/// <summary>
	/// The portal type and the upgrade type go under camel-case keys, unlike the single-word keys
	/// of most other reports.
	/// </summary>
	public static void ReportUserPortalUpgraded(ePortalType zPortalType, eUserPortalUpgradeType zUpgradeType, int zLevel, int zWave)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("portalType", zPortalType.ToString());
		parameters.Add("upgradeType", zUpgradeType.ToString());
		parameters.Add("level", zLevel.ToString());
		parameters.Add("wave", zWave.ToString());

		string identifier = "userPortalUpgraded";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.USER_PORTAL_UPGRADED, identifier, parameters);
	}

	public static void ReportCollectableCollected(eCollectableType zType, int zLevel, int zWave)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("type", zType.ToString());
		parameters.Add("level", zLevel.ToString());
		parameters.Add("wave", zWave.ToString());

		string identifier = "collectableCollected";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.COLLECTABLE_COLLECTED, identifier, parameters);
	}

	public static void ReportEasterEggFound(int zEasterEggId)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("easterEgg", zEasterEggId.ToString());

		string identifier = "easterEggFound";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.EASTER_EGG_FOUND, identifier, parameters);
	}

	public static void ReportHandbookLinkClicked(string zLink)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("link", zLink);

		string identifier = "handbookLinkClicked";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.HANDBOOK_LINK_CLICK, identifier, parameters);
	}

	/// <summary>
	/// The asset name is stored under the key "zAssetName" exactly as written, and that is the key
	/// a backend receives.
	/// </summary>
	public static void ReportHandbookChoiceClicked(eEntityHandbookType zType, string zAssetName)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("type", zType.ToString());
		parameters.Add("zAssetName", zAssetName);

		string identifier = "handbookChoiceClicked";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.HANDBOOK_CHOICE_CLICK, identifier, parameters);
	}

	/// <summary>
	/// AnalyticsLogic calls this only when a category's floored progress exceeds its cached value;
	/// the new rank goes under "rank".
	/// </summary>
	public static void ReportUserRankUp(ePlayerAchievementCategory zCategory, int zRank, int zLevel, int zWave)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("category", zCategory.ToString());
		parameters.Add("rank", zRank.ToString());
		parameters.Add("level", zLevel.ToString());
		parameters.Add("wave", zWave.ToString());

		string identifier = "userRankUp";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.USER_RANK_UP, identifier, parameters);
	}

	/// <summary>
	/// zNewLevel goes under "userLevel", while zLevel is the game level being played, so both
	/// numbers travel together.
	/// </summary>
	public static void ReportUserLevelUp(int zNewLevel, int zLevel, int zWave)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("userLevel", zNewLevel.ToString());
		parameters.Add("level", zLevel.ToString());
		parameters.Add("wave", zWave.ToString());

		string identifier = "userLevelUp";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.USER_LEVEL_UP, identifier, parameters);
	}

	public static void ReportWavePerfect(int zLevel, int zWave)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("level", zLevel.ToString());
		parameters.Add("wave", zWave.ToString());

		string identifier = "wavePerfect";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.WAVE_PERFECT, identifier, parameters);
	}

	public static void ReportLevelPerfect(int zLevel)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("level", zLevel.ToString());

		string identifier = "levelPerfect";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.LEVEL_PERFECT, identifier, parameters);
	}
	/// <summary>
	/// zThreatsEliminated is the caller's sum of killed and trashed threats, so 12 killed and 3
	/// trashed arrive as "15"; the star rating is sent as its member name.
	/// </summary>
	public static void ReportLevelResults(int zLevel, int zThreatsEliminated, int zTimesInfected, int zProductivityEarned, int zCurrency, eLevelResult zStarRating)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("level", zLevel.ToString());
		parameters.Add("threatsEliminated", zThreatsEliminated.ToString());
		parameters.Add("timesInfected", zTimesInfected.ToString());
		parameters.Add("productivityEarned", zProductivityEarned.ToString());
		parameters.Add("currency", zCurrency.ToString());
		parameters.Add("starRating", zStarRating.ToString());

		string identifier = "levelResults";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.LEVEL_RESULTS, identifier, parameters);
	}
	/// <summary>
	/// Seven values describe one wave; zPerfect is sent as "True" or "False", and AnalyticsLogic
	/// uses the same flag to decide whether to call ReportWavePerfect first.
	/// </summary>
	public static void ReportWaveResults(int zLevel, int zWave, int zThreatsKilled, int zThreatsTrashed, int zGoodUsersAllowed, int zGoodUsersSeen, bool zPerfect)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("level", zLevel.ToString());
		parameters.Add("wave", zWave.ToString());
		parameters.Add("threatsKilled", zThreatsKilled.ToString());
		parameters.Add("threatsTrashed", zThreatsTrashed.ToString());
		parameters.Add("goodUsersAllowed", zGoodUsersAllowed.ToString());
		parameters.Add("goodUsersSeen", zGoodUsersSeen.ToString());
		parameters.Add("perfect", zPerfect.ToString());

		string identifier = "waveResults";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.WAVE_RESULTS, identifier, parameters);
	}
	public static void ReportHubInfectedEvent(eThreatType zThreat, int zLevel, int zWave)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("threat", zThreat.ToString());
		parameters.Add("level", zLevel.ToString());
		parameters.Add("wave", zWave.ToString());

		string identifier = "hubInfected";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.HUB_INFECTED, identifier, parameters);
	}

	/// <summary>
	/// Sends the level and wave that were current when the save was deleted.
	/// </summary>
	public static void ReportSaveDeletedEvent(int zLevel, int zWave)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("level", zLevel.ToString());
		parameters.Add("wave", zWave.ToString());

		string identifier = "saveDeleted";
		Singleton<Analytics>.Instance.Record(eAnalyticsType.SAVE_DELETED, identifier, parameters);
	}
}
