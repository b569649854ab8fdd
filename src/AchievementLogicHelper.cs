using UnityEngine;


public class AchievementLogicHelper
{
    public static AchievementProgress OneLevelCompleteAchievement()
    {
        BeginSample("OneLevelCompleteAchievement");
        if(Player.CountNumCompleteLevels()>=1)
        {
            EndSample();
            return new AchievementProgress(1,0,0);
        }

        EndSample();
        return new AchievementProgress(0f,0,0);
    }

    public static AchievementProgress FiftyTowersBuiltAchievement()
    {
        BeginSample("FiftyTowersBuiltAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.OverallAmountOfTowersBuilt;
        EndSample();
        return new AchievementProgress(val/50f,val,50);
    }

    public static AchievementProgress TwoHundredTowersBuiltAchievement()
    {
        BeginSample("TwoHundredTowersBuiltAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.OverallAmountOfTowersBuilt;
        EndSample();
        return new AchievementProgress(val/200f,val,200);
    }

    public static AchievementProgress FiftyThreatsKilledAchievement()
    {
        BeginSample("FiftyThreatsKilledAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.OverallThreatsKilled;
        EndSample();
        return new AchievementProgress(val/50f,val,50);
    }

    public static AchievementProgress TwoHundredThreatsKilledAchievement()
    {
        BeginSample("TwoHundredThreatsKilledAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.OverallThreatsKilled;
        EndSample();
        return new AchievementProgress(val/200f,val,200);
    }

    public static AchievementProgress OneThousandThreatsKillsedAchievement()
    {
        BeginSample("OneThousandThreatsKillsedAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.OverallThreatsKilled;
        EndSample();
        return new AchievementProgress(val/1000f,val,1000);
    }

    public static AchievementProgress TwoHoursPlayedAchievement()
    {
        BeginSample("TwoHoursPlayedAchievement");
        float val = SingletonMonoBehaviour<PlayerGameStats>.Instance.OverallMinutesPlayed;
        EndSample();
        return new AchievementProgress(val/120f,(int)val/60,2);
    }

    public static AchievementProgress AllLevelsCompleteAchievement()
    {
        BeginSample("AllLevelsCompleteAchievement");
        int val = Player.CountNumCompleteLevels();
        EndSample();
        return new AchievementProgress(val/(float)GameConstants.NUM_LEVELS,val,GameConstants.NUM_LEVELS);



    }

    public static AchievementProgress AllOfficeLevelsCompleteAchievement()
    {
        BeginSample("AllOfficeLevelsCompleteAchievement");

        float percentageComplete = Player.LocationCompletion(eMapLocation.OFFICE);

        int totalLevelCount = SingletonMonoBehaviour<DataLibrary>.Instance.GetMapLocationData( eMapLocation.OFFICE ).Levels.Length;

        EndSample();

        float totalItemsCompleteSoFar = percentageComplete * totalLevelCount;

        return new AchievementProgress(percentageComplete,(int)totalItemsCompleteSoFar,totalLevelCount);

    }

    public static AchievementProgress AllDataCenterLevelsCompleteAchievement()
    {
        BeginSample("AllDataCenterLevelsCompleteAchievement");
        float percentageComplete = Player.LocationCompletion(eMapLocation.DATA_CENTER);

        int totalLevelCount = SingletonMonoBehaviour<DataLibrary>.Instance.GetMapLocationData( eMapLocation.DATA_CENTER ).Levels.Length;

        EndSample();
        float totalItemsCompleteSoFar = percentageComplete * totalLevelCount;
        return new AchievementProgress(percentageComplete,(int)totalItemsCompleteSoFar,totalLevelCount);
    }

    public static AchievementProgress AllMobileWorkforceLevelsCompleteAchievement()
    {
        BeginSample("AllMobileWorkforceLevelsCompleteAchievement");
        float percentageComplete = Player.LocationCompletion(eMapLocation.MOBILE_WORKFORCE);

        int totalLevelCount = SingletonMonoBehaviour<DataLibrary>.Instance.GetMapLocationData( eMapLocation.MOBILE_WORKFORCE ).Levels.Length;

        EndSample();
        float totalItemsCompleteSoFar = percentageComplete * totalLevelCount;
        return new AchievementProgress(percentageComplete,(int)totalItemsCompleteSoFar,totalLevelCount);
    }

    public static AchievementProgress OneThousandGoldAchievement()
    {
        BeginSample("OneThousandGoldAchievement");
        float val = SingletonMonoBehaviour<PlayerGameStats>.Instance.OverallGoldEarned;

        EndSample();
        return new AchievementProgress(val/1000f,(int)val,1000);
    }

    public static AchievementProgress OneEasterEggAchievement()
    {
        BeginSample("OneEasterEggAchievement");
        int val = Player.CountNumEasterEggs();
        EndSample();
        return new AchievementProgress(val/1f,0,0);
    }

    public static AchievementProgress AllEasterEggsAchievement()
    {
        BeginSample("AllEasterEggsAchievement");
        int val = Player.CountNumEasterEggs();
        EndSample();
        return new AchievementProgress(val/(float)GameConstants.MAX_NUM_EASTER_EGGS,val,GameConstants.MAX_NUM_EASTER_EGGS);
    }

    public static AchievementProgress OneHundredSpywareOrWormsWithFirewallsAchievement()
    {
        BeginSample("OneHundredSpywareOrWormsWithFirewallsAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.NumSpywareOrWormKilledWithFirewall;
        EndSample();
        return new AchievementProgress(val/100f,val,100);
    }

    public static AchievementProgress TwentyWavesWithOnlyFirewallsAchievement()
    {
        BeginSample("TwentyWavesWithOnlyFirewallsAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.NumWavesWithOnlyFirewalls;
        EndSample();
        return new AchievementProgress(val/20f,val,20);
    }

    public static AchievementProgress TwentyVirusOrTrojanWithIpsAchievement()
    {
        BeginSample("TwentyVirusOrTrojanWithIpsAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.NumVirusOrTrojanKilledWithIps;
        EndSample();
        return new AchievementProgress(val/20f,val,20);
    }

    public static AchievementProgress OneHackerWithIpsAchievement()
    {
        BeginSample("OneHackerWithIpsAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.NumHackersKilledWithIps;
        if(val>=1)
        {
            EndSample();
            return new AchievementProgress(1f,0,0);
        }
        else
        {
            EndSample();
            return new AchievementProgress(0f,0,0);
        }
    }

    public static AchievementProgress OneHundredInfectedEmailsWithEsaAchievement()
    {
        BeginSample("OneHundredInfectedEmailsWithEsaAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.NumInfectedEmailsTrashedWithEsa;
        EndSample();
        return new AchievementProgress(val/100f,val,100);
    }

    public static AchievementProgress OneHundredInfectedWebTrafficWithWsaAchievement()
    {
        BeginSample("OneHundredInfectedWebTrafficWithWsaAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.NumInfectedWebTrafficTrashedWithWsa;
        EndSample();
        return new AchievementProgress(val/100f,val,100);
    }

    public static AchievementProgress OneHundredHotThreatsWithSioAchievement()
    {
        BeginSample("OneHundredHotThreatsWithSioAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.NumHotThreatsKilledWithSio;
        EndSample();
        return new AchievementProgress(val/100f,val,100);
    }

    public static AchievementProgress FiftyHotThreatsWithAmpAchievement()
    {
        BeginSample("FiftyHotThreatsWithAmpAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.NumHotThreatsTrashedWithAmp;
        EndSample();
        return new AchievementProgress(val/50f,val,50);
    }

    public static AchievementProgress OneHundredUnauthorisedDevicesBlockedAchievement()
    {
        BeginSample("OneHundredUnauthorisedDevicesBlockedAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.NumUnauthorisedDevicesBlocked;
        EndSample();
        return new AchievementProgress(val/100f,val,100);
    }
    public static AchievementProgress OneHundredUnauthorisedUsersBlockedAchievement()
    {
        BeginSample("OneHundredUnauthorisedUsersBlockedAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.NumUnauthorisedUsersBlocked;
        EndSample();
        return new AchievementProgress(val/100f,val,100);
    }
    public static AchievementProgress FiftyAuthorisedUsersAllowedAchievement()
    {
        BeginSample("FiftyAuthorisedUsersAllowedAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.NumAuthorisedUsersAllowed;                
        EndSample();
        return new AchievementProgress(val/50f,val,50);
    }

    public static AchievementProgress OneLevelPerfectAchievement()
    {
        BeginSample("OneLevelPerfectAchievement");

        int val = Player.CountNumPerfectLevels();
        if(val>=1)
        {
            EndSample();
            return new AchievementProgress(1f,0,0);
        }
        else
        {
            EndSample();
            return new AchievementProgress(0f,0,0);
        }
    }
    public static AchievementProgress OneLocationPerfectAchievement()
    {
        BeginSample("OneLocationPerfectAchievement");
        int numPerfects = Player.CountNumPerfectLocations();

        if(numPerfects>=1)
        {
            EndSample();
            return new AchievementProgress(1f,0,0);
        }
        else
        {
            EndSample();
            return new AchievementProgress(0f,0,0);
        }
    }
    public static AchievementProgress TwentyWavesAllThreatsAchievement()
    {
        BeginSample("TwentyWavesAllThreatsAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.NumWavesAllThreatsKilled;
        EndSample();
        return new AchievementProgress(val/20f,val,20);
    }
    public static AchievementProgress TwentyWavesNoSpawnsAchievement()
    {
        BeginSample("TwentyWavesNoSpawnsAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.NumWavesWithNoThreatSpawns;
        EndSample();
        return new AchievementProgress(val/20f,val,20);
    }

    public static AchievementProgress TenUpgradedTowersInLevelAchievement()
    {
        BeginSample("TenUpgradedTowersInLevelAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.HighestNumUpgradedTowersInLevel;
        EndSample();
        return new AchievementProgress(val/10f,0,0);
    }
    public static AchievementProgress AllLevelsPerfectAchievement()
    {
        BeginSample("AllLevelsPerfectAchievement");
        int val = Player.CountNumPerfectLevels();
        EndSample();
        return new AchievementProgress(val/(float)GameConstants.NUM_LEVELS,val,GameConstants.NUM_LEVELS);
    }
    public static AchievementProgress CEOAllowedAchievement()
    {
        BeginSample("CEOAllowedAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.NumCEODataCenterOneAllowed;
        EndSample();
        return new AchievementProgress(val/1f,0,0);
    }
    public static AchievementProgress VirtualiseAllMobileHubsInLevelXAchievement()
    {
        BeginSample("VirtualiseAllMobileHubsInLevelXAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.NumLevelXAllMobileHubsVirtualised;
        EndSample();
        return new AchievementProgress(val/1f,0,0);
    }

    public static AchievementProgress TwoHundredVirtualisedTrafficAchievement()
    {
        BeginSample("TwoHundredVirtualisedTrafficAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.NumVirtualisedTraffic;
        EndSample();
        return new AchievementProgress(val/200f,val,200);
    }
    public static AchievementProgress LevelCompleteInEachMapAreaAchievement()
    {
        BeginSample("LevelCompleteInEachMapAreaAchievement");
        int office = Player.GetNumLevelsCompleteInMapLocation(eMapLocation.OFFICE);
        int dataCentre = Player.GetNumLevelsCompleteInMapLocation(eMapLocation.DATA_CENTER);
        int mobileWorkforce = Player.GetNumLevelsCompleteInMapLocation(eMapLocation.MOBILE_WORKFORCE);
        office = Mathf.Min(office,1);
        dataCentre = Mathf.Min(dataCentre,1);
        mobileWorkforce = Mathf.Min(mobileWorkforce,1);
        EndSample();
        return new AchievementProgress(((office+dataCentre+mobileWorkforce)/3f),office+dataCentre+mobileWorkforce,3);

    }
    public static AchievementProgress TwentyStarsInTotalAchievement()
    {
        BeginSample("TwentyStarsInTotalAchievement");
        int val = Player.CountNumStarsEarned();
        EndSample();
        return new AchievementProgress(val/20f,val,20);

    }
    public static AchievementProgress AllTowerSocketsOccupiedLevelYAchievement()
    {
        BeginSample("AllTowerSocketsOccupiedLevelYAchievement");
        int val = SingletonMonoBehaviour<PlayerGameStats>.Instance.NumLevelYAllSocketsBuilt;
        EndSample();
        return new AchievementProgress(val/1f,0,0);

    }
    public static float DebugFunction()
    {
        return 0;
    }
    #region PROFILING
    static void BeginSample(string sampleName)
    {
        #if ENABLE_PROFILING
        Profiler.BeginSample(sampleName);
        #endif

    }

    static void EndSample()
    {
        #if ENABLE_PROFILING
        Profiler.EndSample();
        #endif

    }
    #endregion
}
