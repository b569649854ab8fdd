/*
 * Bridges game events to the Analytics reports by tagging each one with the level and wave this
 * component tracks. HandleLevelStart and HandleWaveStartEvent must therefore run before in-level
 * events for those numbers to mean anything. Awake picks the analytics backend from the serialized
 * system choice. Start caches the player's starting ranks, and CheckRanks later reports any rise
 * against them. Allowed gives backends a per-type on/off switch read from the serialized
 * availables list. The hub, game and portal providers must be assigned before the handlers that
 * read them run.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AnalyticsLogic : SingletonMonoBehaviour<AnalyticsLogic> 
{
	/// <summary>
	/// Inspector row that pairs an event type with whether it may be reported.
	/// </summary>
	[Serializable]
	public class AnalyticsAvailableClass
	{
		public eAnalyticsType type;
		public bool allowed;
	}


	
	[SerializeField]
	private eAnalyticsSystem system;
	
	private int levelIndex;
	private int waveIndex;

	[HideInInspector]
	[SerializeField]
	protected List<AnalyticsAvailableClass> availables = new List<AnalyticsAvailableClass>();

	public List<AnalyticsAvailableClass> Availables
	{
		get { return availables; }
		set { availables = value; }
	}


	/// <summary>
	/// Scans availables in order and returns the first matching entry's flag, so with duplicate
	/// types the earliest entry wins.
	/// </summary>
	public static bool Allowed(eAnalyticsType zType)
	{
		foreach (AnalyticsAvailableClass avail in SingletonMonoBehaviour<AnalyticsLogic>.Instance.availables)
		{
			if (avail.type == zType)
			{
				return avail.allowed;
			}
		}
		return true;//if it doesn't exist assume it is a yes
	}

	
	/// <summary>
	/// Constructing a backend is enough to install it, because each shown subclass constructor sets
	/// the shared Analytics instance.
	/// </summary>
	private void Awake()
	{
		switch (system)
		{
		case eAnalyticsSystem.NONE:
			new NullAnalytics();
			break;
		case eAnalyticsSystem.DEBUG_LOG:
			new DebugLogAnalytics();
			break;
		case eAnalyticsSystem.FLURRY:
			break;
		}
	}
	
	
	public IHubInformationProvider HubInfo { get; set; }
	public IGameSessionInformationProvider GameInfo { get; set; }
	public IPortalInformationProvider PortalInfo { get; set; }

	private int Level
	{
		get { return levelIndex; }
	}
	
	private int Wave
	{
		get { return waveIndex; }
	}

	/// <summary>
	/// Caches the starting ranks so that CheckRanks reports only gains made after startup, not
	/// ranks already held.
	/// </summary>
	private void Start()
	{
		playerLevelRank = GetPlayerLevelRank();
		experienceRank = GetPlayerCategoryRank(ePlayerAchievementCategory.EXPERIENCE);
		specializationRank = GetPlayerCategoryRank(ePlayerAchievementCategory.SPECIALIZATION);
		customerSatisfactionRank = GetPlayerCategoryRank(ePlayerAchievementCategory.CUSTOMER_SATISFACTION);
	}



	public class AnalyticsRankInfo
	{
		public int rank;
	}
	public class PlayerCategoryAnalyticsRankInfo : AnalyticsRankInfo
	{
		public ePlayerAchievementCategory category;
		public PlayerCategoryAnalyticsRankInfo(ePlayerAchievementCategory zCat)
		{
			category = zCat;
		}
	}

	private AnalyticsRankInfo playerLevelRank = new AnalyticsRankInfo();

	/// <summary>
	/// Averages overallProgress over every category except NONE; for example, three categories at
	/// 0.6, 0.3 and 0.9 give 0.6. That average is mapped onto the partner level table and the
	/// result's RankNum is returned. The progress value filled in through the ref argument is
	/// discarded.
	/// </summary>
	private AnalyticsRankInfo GetPlayerLevelRank()
	{
		float totalProgress = 0;
		float totalCategories = 0;
		
		//total up progress in all the categories we're tracking
		foreach (ePlayerAchievementCategory category in Enum.GetValues(typeof(ePlayerAchievementCategory)))
		{
			if (category == ePlayerAchievementCategory.NONE)
				continue;
			
			totalCategories++;//also total up the number of categories we've tracked
			
			CategoryProgress prog = PlayerProfileHelper.EvaluateCategoryProgress(category);
			
			totalProgress += prog.overallProgress;
		}
		
		//divide this by the number so we get an average
		float avgProgPercent = totalProgress/totalCategories;
		
		PlayerPartnerLevelData levelData = DataLibrary.Instance.GetPlayerPartnerLevelData();
		
		//THEN evaluate what that means for our partner level now
		float playerPartnerProgress = 0;
		ProportionalLevelData newLevel = PlayerProfileHelper.EvaluatePlayerPartnerLevel(avgProgPercent, levelData.PartnerLevels, ref playerPartnerProgress);
		
		return new AnalyticsRankInfo()
		{
			rank = newLevel.RankNum,
		};
	}

	private PlayerCategoryAnalyticsRankInfo experienceRank = new PlayerCategoryAnalyticsRankInfo(ePlayerAchievementCategory.EXPERIENCE);
	private PlayerCategoryAnalyticsRankInfo specializationRank = new PlayerCategoryAnalyticsRankInfo(ePlayerAchievementCategory.SPECIALIZATION);
	private PlayerCategoryAnalyticsRankInfo customerSatisfactionRank = new PlayerCategoryAnalyticsRankInfo(ePlayerAchievementCategory.CUSTOMER_SATISFACTION);

	private PlayerCategoryAnalyticsRankInfo GetPlayerCategoryRank(ePlayerAchievementCategory zCat)
	{
		PlayerCategoryAnalyticsRankInfo result = new PlayerCategoryAnalyticsRankInfo(zCat);
		CategoryProgress prog = PlayerProfileHelper.EvaluateCategoryProgress(zCat);
		// The rank is the whole part of the category's progress, so 2.7 becomes 2 and a rise only
		// shows once progress crosses the next integer.
		result.rank = Mathf.FloorToInt(prog.overallProgress);
		return result;
	}

	
	public void HandleLevelStart(GameSetup zSetup)
	{
		// Only the level is set here; the wave keeps its old value until the first wave starts, so
		// early reports carry -1 after a previous level ended, or 0 before any level.
		levelIndex = zSetup.LevelId;
		
		Analytics.ReportLevelStarted(Level);
	}

	public void HandleLevelEnd()
	{
		// -1 marks "no active level or wave" for reports sent between levels.
		levelIndex = -1;
		waveIndex = -1;
	}

	public void HandleWaveStartEvent(WaveStartedEvent zEvent)
	{
		// Converts the event's zero-based index to one-based, so index 0 is reported as wave 1.
		waveIndex = zEvent.WaveIndex + 1;
	}

	public void HandleWaveEndEvent(WaveResolvedEvent zEvent)
	{
		// GameInfo must be assigned by this point, because it is dereferenced directly.
		GameSessionStatsWaveReport report = GameInfo.GetCurrentWaveReport();
		
		if (report.perfect)
		{
			Analytics.ReportWavePerfect(Level, Wave);
		}
		
		Analytics.ReportWaveResults(Level, Wave, report.threatsKilled, report.threatsTrashed, report.goodUsersAllowed, report.goodUsersSeen, report.perfect);
	}

	/// <summary>
	/// Each comparison replaces the cached rank even when the rank fell, so a drop followed by a
	/// climb back is reported as a rise again.
	/// </summary>
	public void CheckRanks()
	{
		UnityDebugLog.Log("Check Analytics Logic: RANKS");

		AnalyticsRankInfo currentLevelRank = GetPlayerLevelRank();

		if (currentLevelRank.rank > playerLevelRank.rank)
		{
			Analytics.ReportUserLevelUp(currentLevelRank.rank, Level, Wave);
		}
		playerLevelRank = currentLevelRank;
		
		PlayerCategoryAnalyticsRankInfo myExperienceRank = GetPlayerCategoryRank(ePlayerAchievementCategory.EXPERIENCE);
		if (myExperienceRank.rank > experienceRank.rank)
		{
			Analytics.ReportUserRankUp(myExperienceRank.category, myExperienceRank.rank, Level, Wave);
		}
		experienceRank = myExperienceRank;
		
		PlayerCategoryAnalyticsRankInfo myCustomerRank = GetPlayerCategoryRank(ePlayerAchievementCategory.CUSTOMER_SATISFACTION);
		if (myCustomerRank.rank > customerSatisfactionRank.rank)
		{
			Analytics.ReportUserRankUp(myCustomerRank.category, myCustomerRank.rank, Level, Wave);
		}
		customerSatisfactionRank = myCustomerRank;
		
		PlayerCategoryAnalyticsRankInfo mySpecRank = GetPlayerCategoryRank(ePlayerAchievementCategory.SPECIALIZATION);
		if (mySpecRank.rank > specializationRank.rank)
		{
			Analytics.ReportUserRankUp(mySpecRank.category, mySpecRank.rank, Level, Wave);
		}
		specializationRank = mySpecRank;
	}

	public void HandleCollectableCollectedEvent(CollectableEvent zEvent)
	{
		Analytics.ReportCollectableCollected(zEvent.collectableType, Level, Wave);
	}

	public void HandleHubUpgradedEvent(HubUpgradeEvent zEvent)
	{
		// HubInfo turns the event's entity uid into the hub type the report needs, so it must be
		// assigned before hub upgrades happen.
		eHubType hubType = HubInfo.GetHubTypeByEntityUid(zEvent.entityUid);
		Analytics.ReportHubUpgraded(zEvent.upgradeType, hubType, Level, Wave);
	}

	public void HandleUserPortalUpgradeEvent(UserPortalUpgradeEvent zEvent)
	{
		// PortalInfo resolves the portal type from the entity uid in the same way and must be
		// assigned first.
		ePortalType portalType = PortalInfo.GetPortalTypeByEntityUid(zEvent.entityUid);
		Analytics.ReportUserPortalUpgraded(portalType, zEvent.type, Level, Wave);
		
	}

	public void HandleGameOverEvent(GameOverEvent zEvent)
	{
		Analytics.ReportLevelFailed(Level, Wave);
	}

	public void HandleGameQuitEvent()
	{
		Analytics.ReportLevelQuit(Level, Wave);
	}

	public void HandleGameRestartEvent()
	{
		Analytics.ReportLevelRestarted(Level, Wave);
	}

	/// <summary>
	/// Reports completion from the passed report, then reads the whole-game report for the perfect
	/// flag and the totals; threats eliminated is kills plus trashes.
	/// </summary>
	public void HandleLevelCompleteEvent(GameSessionStatsWaveReport zReport)
	{
		Analytics.ReportLevelCompleted(Level, zReport);
		
		GameSessionStatsWaveReport finalReport = GameInfo.GetGameReport();
		
		if (finalReport.perfect)
		{
			Analytics.ReportLevelPerfect(Level);
		}

		Analytics.ReportLevelResults(Level, (finalReport.threatsKilled + finalReport.threatsTrashed), finalReport.timesHubInfected, finalReport.productivityEarned, finalReport.currency, finalReport.starRating);
	}

	public void HandleThreatTrashedEvent(eThreatType zThreat)
	{
		Analytics.ReportThreatTrashed(zThreat, Level, Wave);
	}

	public void HandleThreatKilledEvent(ThreatKilledByTowerEvent zEvent)
	{
		Analytics.ReportThreatKilled(zEvent.threatType, Level, Wave);
	}

	public void HandleTrafficTrashedEvent(TrafficTrashedByTowerEvent zEvent)
	{
		Analytics.ReportTrafficKilled(zEvent.trafficType, Level, Wave);
	}

	public void HandleTowerBuiltEvent(TowerPurchaseEvent zEvent)
	{
		Analytics.ReportTowerBuilt(zEvent.towerType, Level, Wave);
	}

	public void HandleTowerUpgradedEvent(TowerUpgradeEvent zEvent)
	{
		Analytics.ReportTowerUpgraded(zEvent.upgradeType, zEvent.towerType, Level, Wave);
	}

	public void HandleHubInfectedEvent(ThreatInfectingHubEvent zEvent)
	{
		Analytics.ReportHubInfectedEvent(zEvent.threatType, Level, Wave);
	}

	public void HandleSaveDeletedEvent()
	{
		Analytics.ReportSaveDeletedEvent(Level, Wave);
	}
}
