/*
 * Records per-wave statistics for one level session and turns them into end-of-wave and
 * end-of-game reports. The constructor builds one WaveStats per wave, and WaveStart switches the
 * current wave by index and stores the starting currency, infection, security and productivity.
 * The event handlers append to the current wave's lists and counters, and WaveEnd stores the
 * closing values and checks several achievements. GenerateWaveReport derives counts, favourites,
 * score and star rating from one wave, and GenerateGameReport sums those reports over all waves.
 * Achievement progress goes to the PlayerGameStats singleton as it happens, and TowerInfo must be
 * set before any threat kill is handled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class GameSessionStats 
{
    /// <summary>
    /// Compared with GameConstants level ids to enable the CEO, all-sockets and virtualisation
    /// achievement checks.
    /// </summary>
    public int levelIndex;

    /// <summary>
    /// Index of the wave that the handlers write to; it stays 0 until the first WaveStart, so
    /// events before then land in the first wave.
    /// </summary>
    private int waveIndex;
    private List<WaveStats> waves = new List<WaveStats>();

    /// <summary>
    /// Initial capacity of every WaveStats list; the lists still grow past it.
    /// </summary>
    public const int NUM_THINGS = 512;

    /// <summary>
    /// In GenerateWaveReport, each scoring action is worth this many report points.
    /// </summary>
    public static int SCORE_MULTIPLIER = 100;

    public ITowerInformationProvider TowerInfo { get; set; }

    /// <summary>
    /// Waves get indices 0 to numWaves-1 in list order, so a wave's stored index equals its list
    /// position.
    /// </summary>
    public GameSessionStats(int numWaves, int zLevelIndex)
    {
        waveIndex = 0;
        levelIndex = zLevelIndex;
        waves.Clear();
        
        for( int i = 0; i < numWaves; ++i)
        {
            waves.Add( new WaveStats(i));    
        }
    }

    private WaveStats Wave
    {
        get
        {
            // There is no bounds check here; a waveIndex outside the list makes the List indexer
            // throw ArgumentOutOfRangeException.
            return waves[waveIndex];
        }
    }

    private enum eWaveStatsState
    {
        RECORDING,
        FINISHED
    }

    /// <summary>
    /// Start and end value of a wave quantity, filled by WaveStart and WaveEnd; the report deltas
    /// are end minus start.
    /// </summary>
    [Serializable]
    private class Pair<T>
    {
        public T start;
        public T end;
    }

    [Serializable]
    private class WaveStats
    {
        public eWaveStatsState state;
        public int waveIndex;

        /// <summary>
        /// HandleThreatSpawned splits spawns by origin into standard, hacker and traffic-borne.
        /// </summary>
        public List<eThreatType> standardThreatsSpawned = new List<eThreatType>(NUM_THINGS);
        public List<eThreatType> hackerThreatsSpawned = new List<eThreatType>(NUM_THINGS);
        public List<eThreatType> trafficThreatsSpawned = new List<eThreatType>(NUM_THINGS);
        /// <summary>
        /// Threats hidden inside spawned traffic, one entry per infected traffic item.
        /// </summary>
        public List<eThreatType> concealedThreats = new List<eThreatType>(NUM_THINGS);

        public List<TowerKill> towerThreatKills = new List<TowerKill>(NUM_THINGS);

        public List<eThreatType> threatsKilled = new List<eThreatType>(NUM_THINGS);
        public List<eThreatType> hackerThreatsKilled = new List<eThreatType>(NUM_THINGS);
        public List<eTowerType> towerKills = new List<eTowerType>(NUM_THINGS);

        public List<eThreatType> threatsReachedHub = new List<eThreatType>(NUM_THINGS);
        public List<eThreatType> threatsTrashed = new List<eThreatType>(NUM_THINGS);

        public List<eTrafficType> trafficSpawned = new List<eTrafficType>(NUM_THINGS);

        public List<eTrafficType> trafficFiltered = new List<eTrafficType>(NUM_THINGS);
        public List<TrafficFilterFail> trafficFilterFails = new List<TrafficFilterFail>(NUM_THINGS);
        /// <summary>
        /// Holds traffic types only, so ListUtil.Mode can pick the most often misfiltered type.
        /// </summary>
        public List<eTrafficType> trafficFilterFailsLite = new List<eTrafficType>(NUM_THINGS);

        public List<eTrafficType> trafficAllowed = new List<eTrafficType>(NUM_THINGS);
        public List<eTrafficType> trafficNotAllowed = new List<eTrafficType>(NUM_THINGS);

        public List<eTrafficType> trafficTeleported = new List<eTrafficType>(NUM_THINGS);

        public List<eHubUpgradeType> hubUpgrades = new List<eHubUpgradeType>(NUM_THINGS);
        public List<eTowerType> towersBuilt = new List<eTowerType>(NUM_THINGS);

        public int numInfectedEmails;
        public int numInfectedWebs;
        public int numInfectedUsers;

        public int numUserPortalsUpgraded;
        public int numTowersUpgraded;
        public int numAdvancedTowersUpgraded;

        public Pair<int> productivity = new Pair<int>();
        public Pair<float> currency = new Pair<float>();
        public Pair<float> infectionLevel = new Pair<float>();
        public Pair<int> securityLevel = new Pair<int>();

        public int numHackers;
        public int numGoodUsersAllowed;
        public int numGoodUsersSeen;
        public int policyChanges;
        public int appropriateKillsCount;

        public bool ESAAllowed;
        public bool WSAAllowed;
        public bool ISEAllowed;

        public int maxSecurityForWave;
        public int maxProductivityForWave;

        public WaveStats(int index)
        {
            waveIndex = index;
        }
    }

    /// <summary>
    /// The wave index comes from the event and must be a valid position in the list built by the
    /// constructor.
    /// </summary>
    public void WaveStart( WaveStartedEvent zEvent, float zCurrency, float zInfectionLevel, int zSecurityLevel, int zProductivity) 
    {
        waveIndex = zEvent.WaveIndex;
        this.Wave.currency.start = zCurrency;
        this.Wave.infectionLevel.start = zInfectionLevel;
        this.Wave.securityLevel.start = zSecurityLevel;
        this.Wave.productivity.start = zProductivity;

    }

    public void WaveEnd(WaveResolvedEvent zEvent, float zCurrency, float zInfectionLevel, int zSecurityLevel, int zProductivity) 
    {
        this.Wave.state = eWaveStatsState.FINISHED;
        this.Wave.currency.end = zCurrency;
        this.Wave.infectionLevel.end = zInfectionLevel;
        this.Wave.securityLevel.end = zSecurityLevel;
        this.Wave.productivity.end = zProductivity;

        // The achievement checks run after the end values are stored.
        BuiltOnlyOneTowerType( Wave.towersBuilt );

        // The argument is the total number of threats spawned this wave across all three origins.
        SingletonMonoBehaviour<PlayerGameStats>.Instance.RecordWaveWithNoThreatSpawns( Wave.standardThreatsSpawned.Count+Wave.hackerThreatsSpawned.Count+Wave.trafficThreatsSpawned.Count);

        // A wave in which no threat reached the hub counts as one with all threats killed.
        if( Wave.threatsReachedHub.Count == 0 )
        {
            SingletonMonoBehaviour<PlayerGameStats>.Instance.RecordWaveWithAllThreatsKilled();
        }
    }

    public void HandleThreatSpawned(ThreatWasSpawnedEvent zEvent)
    {
        // Any origin other than hacker or traffic counts as standard.
        if (zEvent.ThreatSpawnOrigin == eThreatSpawnOrigin.HACKER)
        {
            Wave.hackerThreatsSpawned.Add(zEvent.ThreatType);
        }
        else if (zEvent.ThreatSpawnOrigin == eThreatSpawnOrigin.TRAFFIC)
        {
            Wave.trafficThreatsSpawned.Add(zEvent.ThreatType);
        }
        else
        {
            Wave.standardThreatsSpawned.Add(zEvent.ThreatType);
        } 
    }

    [Serializable]
    private class TowerKill
    {
        public eThreatType threat;
        public eTowerType tower;
    }

    public void HandleThreatKilled(ThreatKilledByTowerEvent zThreatKilledByTowerEvent)
    {
        // Each kill is stored with its tower type, looked up through TowerInfo by the tower's
        // entity uid.
        TowerKill kill = new TowerKill();
        kill.threat = zThreatKilledByTowerEvent.threatType;
        eTowerType towerType = TowerInfo.GetTowerTypeByEntityUid(zThreatKilledByTowerEvent.towerUid);
        kill.tower = towerType;
        this.Wave.towerThreatKills.Add(kill);

        Wave.threatsKilled.Add(zThreatKilledByTowerEvent.threatType);

        // Every kill goes into threatsKilled. Hacker kills are also kept separately, and only
        // non-hacker kills credit the tower for mostEffectiveTower.
        if (zThreatKilledByTowerEvent.threatSpawnOrigin == eThreatSpawnOrigin.HACKER)
        {
            Wave.hackerThreatsKilled.Add(zThreatKilledByTowerEvent.threatType);
        }
        else
        {
            Wave.towerKills.Add(towerType);
        }
    }

    public void HandleThreatReachedHub(ThreatInfectingHubEvent zThreatReachedHubEvent)
    {
        Wave.threatsReachedHub.Add(zThreatReachedHubEvent.threatType);
    }

    public void HandleTrafficSpawned(TrafficWasSpawnedEvent zEvent)
    {
        Wave.trafficSpawned.Add(zEvent.trafficType);

        // Traffic without a threat is only counted as spawned. A threat is added to
        // concealedThreats, and email, user and web traffic also raise their infected counter;
        // other traffic types only reach the list.
        if (zEvent.threatType != eThreatType.NONE)
        {
            Wave.concealedThreats.Add(zEvent.threatType);

            if (zEvent.trafficType == eTrafficType.EMAIL)
            {
                Wave.numInfectedEmails++;
            }
            else if (zEvent.trafficType == eTrafficType.USER)
            {
                Wave.numInfectedUsers++;
            }
            else if (zEvent.trafficType == eTrafficType.WEB)
            {
                Wave.numInfectedWebs++;
            }
        }
    }

    [Serializable]
    private class TrafficFilterFail
    {
        public eTrafficType traffic;
        public eThreatType threat;
    }

    public void HandleTrafficResolvedAtPortalEvent(TrafficResolvedAtPortalEvent zEvent)
    {
        // Allowed means correctly allowed; every other outcome, including wrong blocks and correct
        // blocks, lands in trafficNotAllowed.
        if (zEvent.correctAction==eTrafficPortalAction.ALLOW && zEvent.actionTaken == eTrafficPortalAction.ALLOW)
        {
            Wave.trafficAllowed.Add(zEvent.trafficType);
        }
        else
        {
            Wave.trafficNotAllowed.Add(zEvent.trafficType);
        }

        // Any match of taken and correct action counts as filtered. A mismatch is kept with its
        // threat, and in the lite list by type alone.
        if (zEvent.actionTaken == zEvent.correctAction)
        {
            Wave.trafficFiltered.Add(zEvent.trafficType);
        }
        else
        {
            TrafficFilterFail fail = new TrafficFilterFail();
            fail.threat = zEvent.containedThreat;
            fail.traffic = zEvent.trafficType;
            Wave.trafficFilterFails.Add(fail);
            Wave.trafficFilterFailsLite.Add(zEvent.trafficType);
        }


        // User traffic that should pass raises the seen count, and the allowed count too when it
        // was let through; these feed maxScore and score. A correct block of a threat-bearing user
        // is counted as trashed and reported to analytics and the player stats.
        if (zEvent.trafficType == eTrafficType.USER)
        {
            if (zEvent.correctAction == eTrafficPortalAction.ALLOW)
            {
                Wave.numGoodUsersSeen++;
                if (zEvent.actionTaken == zEvent.correctAction)
                {
                    Wave.numGoodUsersAllowed++;
                }
            }
            else if (zEvent.correctAction == eTrafficPortalAction.BLOCK && zEvent.actionTaken == eTrafficPortalAction.BLOCK &&
                zEvent.containedThreat != eThreatType.NONE)
            {
                Wave.threatsTrashed.Add(zEvent.containedThreat);

                SingletonMonoBehaviour<AnalyticsLogic>.Instance.HandleThreatTrashedEvent(zEvent.containedThreat);
                SingletonMonoBehaviour<PlayerGameStats>.Instance.RecordUserTrafficConcealedThreatDestroyed( zEvent.containedThreat);
            }
        }

        // On the CEO level, records an achievement step only for a clean smart-phone user who was
        // correctly allowed.
        if( this.levelIndex == GameConstants.CEO_LEVEL && zEvent.trafficType == eTrafficType.USER && zEvent.correctAction == eTrafficPortalAction.ALLOW 
            && zEvent.actionTaken == eTrafficPortalAction.ALLOW && zEvent.containedThreat == eThreatType.NONE && zEvent.deviceType == eUserDevice.SMART_PHONE)
        {
            SingletonMonoBehaviour<PlayerGameStats>.Instance.RecordCEODataCenterOneAllowed();
        }
    }

    public void HandleTrafficTrashedByTower( TrafficTrashedByTowerEvent zEvent )
    {
        // Trashing clean traffic is not counted.
        if( zEvent.concealedThreatType != eThreatType.NONE )
        {
            Wave.threatsTrashed.Add(zEvent.concealedThreatType);
            SingletonMonoBehaviour<AnalyticsLogic>.Instance.HandleThreatTrashedEvent(zEvent.concealedThreatType);
        }
    }

    public void HandleHackerSpawned(HackerSpawnInformation zInfo)
    {
        Wave.numHackers++;
    }

    public void HandleTowerBuilt(TowerPurchaseEvent zEvent)
    {
        Wave.towersBuilt.Add(zEvent.towerType);

        // Every build re-checks the all-sockets achievement over all waves.
        this.ConsiderAllSocketsBuiltCode();
    }

    /// <summary>
    /// Records a one-tower-type achievement when every tower built this wave has the same type.
    /// Before that, it scans all waves and returns early if any wave built towers, none of that
    /// type, and also upgraded a user portal. Example: if this wave built only firewalls while an
    /// earlier wave built only other towers and upgraded one portal, nothing is recorded; with no
    /// portal upgrade in that wave, it is recorded. An empty list leaves the type NONE and records
    /// nothing.
    /// </summary>
    private void BuiltOnlyOneTowerType(List<eTowerType> zTowersBuilt)
    {
        eTowerType towerType = eTowerType.NONE;
        if (zTowersBuilt.Count > 0)
        {
            towerType = zTowersBuilt[0];
        }
            
        if( towerType != eTowerType.NONE && zTowersBuilt.TrueForAll( delegate (eTowerType x) {return x == towerType; } ) )
        {
            foreach( WaveStats wave in waves )
            {
                // True when this wave built no tower of the type; the current wave never matches,
                // since its list holds only that type.
                bool foundAnotherTower = wave.towersBuilt.TrueForAll(x => x != towerType);

                if (foundAnotherTower && wave.towersBuilt.Count > 0 && wave.numUserPortalsUpgraded > 0 )
                {
                    return;
                }

            }

            SingletonMonoBehaviour<PlayerGameStats>.Instance.RecordOnlyTowersUsedInWave(towerType);
        }

    }

    public void HandleTowerUpgrade( TowerUpgradeEvent zEvent )
    {
        Wave.numTowersUpgraded++;

        // Every upgrade except IPS counts as advanced.
        if (zEvent.upgradeType != eTowerUpgradeType.IPS)
        {
            Wave.numAdvancedTowersUpgraded++;
        }
    }

    public void HandleTrafficTeleportedEvent(TrafficTeleportedEvent zEvent)
    {
        Wave.trafficTeleported.Add(zEvent.TrafficType);

        SingletonMonoBehaviour<PlayerGameStats>.Instance.RecordTrafficVirtualised(zEvent.TrafficType);
    }

    public void HandleHubUpgradedEvent( HubUpgradeEvent zEvent )
    {
        Wave.hubUpgrades.Add(zEvent.upgradeType);

        // Every hub upgrade re-checks the virtualisation achievement.
        this.ConsiderAllMobileHubsVirtualisedCode();
    }

    public void HandleUserPortalUpgradedEvent()
    {
        Wave.numUserPortalsUpgraded++;
    }

    public void RecordInteractionPermissions(bool ESAallowed, bool WSAallowed, bool ISEAllowed)
    {
        Wave.ESAAllowed = ESAallowed;
        Wave.WSAAllowed = WSAallowed;
        Wave.ISEAllowed = ISEAllowed;
    }
    
    /// <summary>
    /// With the default of -1 the report covers the current wave; any non-negative value is looked
    /// up with GetWave.
    /// </summary>
    public GameSessionStatsWaveReport GenerateWaveReport(int waveIndex = -1)
    {
        WaveStats wave = this.Wave;

        if (waveIndex >= 0)
        {
            wave = GetWave(waveIndex);
        }

        GameSessionStatsWaveReport reportStats = new GameSessionStatsWaveReport();
        
        // wave/level
        reportStats.waveIndex = wave.waveIndex+1;
        reportStats.levelIndex = levelIndex;

        // threats
        reportStats.threatsSpawned = wave.standardThreatsSpawned.Count + wave.hackerThreatsSpawned.Count + wave.trafficThreatsSpawned.Count;
        // Counted from towerThreatKills, so kills added by CheatThreatKilled raise this figure and
        // the score.
        reportStats.threatsKilled = wave.towerThreatKills.Count;
        reportStats.threatsTrashed = wave.threatsTrashed.Count;
        // Unlike threatsSpawned, this counts the threats concealed in traffic instead of
        // traffic-borne spawns.
        reportStats.threatsInLevel = wave.concealedThreats.Count + wave.standardThreatsSpawned.Count + wave.hackerThreatsSpawned.Count;
        reportStats.timesHubInfected = wave.threatsReachedHub.Count;

        // traffic
        reportStats.trafficSeen = wave.trafficSpawned.Count;
        reportStats.trafficFiltered = wave.trafficFiltered.Count;
        reportStats.trafficFilterFailed = wave.trafficFilterFails.Count;
        reportStats.goodUsersAllowed = wave.numGoodUsersAllowed;
        reportStats.goodUsersSeen = wave.numGoodUsersSeen;

        // towers/hubs
        reportStats.towersUpgraded = wave.numTowersUpgraded;
        reportStats.advancedTowersUpgraded = wave.numAdvancedTowersUpgraded;
        reportStats.userPortalUpgraded = wave.numUserPortalsUpgraded;

        reportStats.infectedEmails = wave.numInfectedEmails;
        reportStats.infectedUsers = wave.numInfectedUsers;
        reportStats.infectedWebs = wave.numInfectedWebs;

        reportStats.ESAAvailable = wave.ESAAllowed;
        reportStats.WSAAvailable = wave.WSAAllowed;
        reportStats.ISEAvailable = wave.ISEAllowed;

        foreach (eHubUpgradeType upgrade in wave.hubUpgrades)
        {
            if (upgrade == eHubUpgradeType.VIRTUALISATION)
            {
                reportStats.mobileHubsVirtualised++;
            }
        }

        var allEnemies = new List<eThreatType>();
        allEnemies.AddRange(wave.threatsKilled);
        allEnemies.AddRange(wave.hackerThreatsKilled);

        // ListUtil.Mode picks the most frequent entry of each list.
        reportStats.favouriteEnemy = ListUtil.Mode( allEnemies );
        reportStats.leastFavouriteEnemy = ListUtil.Mode(wave.threatsReachedHub);

        reportStats.favouriteTraffic = ListUtil.Mode(wave.trafficFiltered);
        reportStats.leastFavouriteTraffic = ListUtil.Mode(wave.trafficFilterFailsLite);

        reportStats.mostEffectiveTower = ListUtil.Mode( wave.towerKills );

        // These two read the requested wave, so every wave report
        // carries that wave's own maxima.
        reportStats.securityMax = wave.maxSecurityForWave;
        reportStats.productivityMax = wave.maxProductivityForWave;

        int securityEarned = wave.securityLevel.end - wave.securityLevel.start;
        int productivityEarned = wave.productivity.end - wave.productivity.start;

        reportStats.securityEarned = securityEarned;
        reportStats.productivityEarned = productivityEarned;
        reportStats.securityLevel = wave.securityLevel.end;
        reportStats.productivityLevel = wave.productivity.end;

        // calculate level result
        int maxScore = reportStats.goodUsersSeen + wave.standardThreatsSpawned.Count + wave.hackerThreatsSpawned.Count
                       + reportStats.infectedEmails + reportStats.infectedWebs + reportStats.infectedUsers;
        // Example: 4 good users seen, 5 standard threats, 1 hacker threat, 2 infected emails and 1
        // infected user give a maxScore of 13; 3 good users allowed, 5 kills and 2 trashed give a
        // score of 10, reported as 1000 out of 1300.
        int score = reportStats.goodUsersAllowed + reportStats.threatsKilled + reportStats.threatsTrashed;

        reportStats.score = score * SCORE_MULTIPLIER;
        reportStats.maxScore = maxScore * SCORE_MULTIPLIER;

        reportStats.starRating = ScoringHelper.CalculateLevelResult(reportStats.score, reportStats.maxScore);

        // The balance is truncated while the amount earned is rounded: starting on 5.0 and ending
        // on 12.6 reports 12 currency and 8 earned.
        reportStats.currency = (int) wave.currency.end;
        reportStats.currencyEarned = Mathf.RoundToInt(wave.currency.end - wave.currency.start);

        // Perfect needs three stars and no threat reaching the hub.
        reportStats.perfect = reportStats.starRating == eLevelResult.THREE_STARS && reportStats.timesHubInfected <= 0;


        return reportStats;
    }

    public GameSessionStatsWaveReport GenerateGameReport()
    {
        // Starts from the current wave's report and adds every other wave's report; skipping the
        // current index keeps it from being counted twice. Fields not summed below, such as
        // currency, security and productivity level, infected counts and towersUpgraded, keep the
        // current wave's values.
        GameSessionStatsWaveReport reportStats = this.GenerateWaveReport();

        var allEnemies = new List<eThreatType>();
        var allTraffic = new List<eTrafficType>();
        allEnemies.AddRange(this.Wave.threatsKilled);
        allTraffic.AddRange(this.Wave.trafficFiltered);

        foreach (WaveStats wave in waves)
        {
            if (wave.waveIndex == this.Wave.waveIndex)
            {
                continue;
            }
            GameSessionStatsWaveReport wavereport = GenerateWaveReport(wave.waveIndex);

            reportStats.threatsKilled += wavereport.threatsKilled;
            reportStats.threatsTrashed += wavereport.threatsTrashed;

            reportStats.threatsSpawned += wavereport.threatsSpawned;
            reportStats.threatsInLevel += wavereport.threatsInLevel;

            reportStats.trafficFiltered += wavereport.trafficFiltered;
            reportStats.trafficSeen += wavereport.trafficSeen;
            reportStats.goodUsersAllowed += wavereport.goodUsersAllowed;
            reportStats.goodUsersSeen += wavereport.goodUsersSeen;

            reportStats.maxScore += wavereport.maxScore;
            reportStats.score += wavereport.score;

            reportStats.timesHubInfected += wavereport.timesHubInfected;

            // The game counts as perfect only if every wave's report is perfect.
            reportStats.perfect = reportStats.perfect && wavereport.perfect;

            reportStats.securityMax += wavereport.securityMax;
            reportStats.productivityMax += wavereport.productivityMax;

            reportStats.securityEarned += wavereport.securityEarned;
            reportStats.productivityEarned += wavereport.productivityEarned;

            reportStats.advancedTowersUpgraded += wavereport.advancedTowersUpgraded;

            // The current wave's kills and filtered traffic are added before the loop, so the
            // game-wide favourites come from every wave.
            allEnemies.AddRange(wave.threatsKilled);
            allTraffic.AddRange(wave.trafficFiltered);

            reportStats.mobileHubsVirtualised += wavereport.mobileHubsVirtualised;
        }

        // The star rating is recomputed from the summed score and maximum rather than taken from
        // any single wave.
        reportStats.starRating = ScoringHelper.CalculateLevelResult(reportStats.score, reportStats.maxScore);

        UnityDebugLog.Log("rating: "+reportStats.starRating+" score: "+reportStats.score+" maxScore: "+reportStats.maxScore );

        // Least favourite enemy, least favourite traffic and most effective tower are not rebuilt
        // here, so they stay those of the current wave.
        reportStats.favouriteEnemy = ListUtil.Mode(allEnemies);
        reportStats.favouriteTraffic = ListUtil.Mode(allTraffic);

        return reportStats;
    }

    private WaveStats GetWave(int waveIndex)
    {
        // Matches on each wave's stored index; logs an error and returns null when none matches.
        foreach (WaveStats wave in waves )
        {
            if (wave.waveIndex == waveIndex)
            {
                return wave;
            }
        }

        Debug.LogError( "Looking for wave which doesn't exist: "+ waveIndex );
        return null;
    }

    private void ConsiderAllSocketsBuiltCode()
    {
        // Runs only on the all-sockets achievement level.
        if (levelIndex != GameConstants.LEVEL_Y_SOCKETS_BUILT_ACHIEVEMENT)
        {
            return;
        }

        int towersBuiltCount = 0;
        foreach (WaveStats wave in waves)
        {
            towersBuiltCount += wave.towersBuilt.Count;

        }


        LevelData data = SingletonMonoBehaviour<DataLibrary>.Instance.GetLevelData(this.levelIndex);

        int socketCount = data.Sockets.Length;

        // Towers from all waves are counted against the level's sockets, so the achievement is
        // recorded on the build that reaches the count and again on each later build. Example:
        // with 6 sockets it records at the sixth tower and again at the seventh.
        if (towersBuiltCount >= socketCount)
        {
            SingletonMonoBehaviour<PlayerGameStats>.Instance.RecordLevelYAllSocketsBuilt();
        }
    }

    private void ConsiderAllMobileHubsVirtualisedCode()
    {
        if (levelIndex != GameConstants.LEVEL_X_VIRTUALISATION_ACHIEVEMENT)
        {
            return;
        }
        int count = 0;
        foreach (WaveStats wave in waves)
        {
            foreach (eHubUpgradeType upgrade in wave.hubUpgrades)
            {
                if (upgrade == eHubUpgradeType.VIRTUALISATION)
                {
                    count++;
                }
            }
        }

        LevelData data = SingletonMonoBehaviour<DataLibrary>.Instance.GetLevelData(this.levelIndex);
        int totalHubCount = 0;

        foreach (LevelHub hub in data.Hubs)
        {
            if (hub.HubType == eHubType.MOBILE)
            {
                totalHubCount++;
            }
        }

        // Virtualisation upgrades from all waves are compared with the number of mobile hubs; on a
        // level with no mobile hubs, any hub upgrade passes, since 0 >= 0.
        if (count >= totalHubCount)
        {
            SingletonMonoBehaviour<PlayerGameStats>.Instance.RecordLevelXAllMobileHubsVirtualised();
        }
    }

    /// <summary>
    /// Debug helper that adds num worm-by-firewall kills to towerThreatKills only. This raises
    /// threatsKilled and the score in reports but leaves the favourite and tower lists unchanged.
    /// </summary>
    public void CheatThreatKilled(int num)
    {
        UnityDebugLog.Log( "CHEAT! : "+num+" killed ");
        for( int i = 0; i < num; ++i )
        {
            TowerKill kill = new TowerKill();
            kill.threat = eThreatType.WORM;
            kill.tower = eTowerType.FIREWALL;

            Wave.towerThreatKills.Add(kill);
        }
    }
}
