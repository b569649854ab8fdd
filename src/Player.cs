/*
 * Static access point for the loaded save's data and for progress queries built on it. Data finds
 * the PlayerDataContainer in the scene on first use. Whenever any of the three cached
 * MapLocationData values is null, it reloads all three from DataLibrary. The location methods read
 * those caches, so Data must have been read at least once before them. Level queries walk
 * Data.progress.levelScores and treat a level with no score entry as NO_STARS. The level, star and
 * perfect counters skip the tutorial by default.
 */
using UnityEngine;

public static class Player
{
    private static PlayerDataContainer playerDataContainerCache;

    public static PlayerData Data{
        get{
            // The container is cached after the first scene search and is never cleared in this
            // class.
            if(playerDataContainerCache == null)
                playerDataContainerCache = Object.FindObjectOfType<PlayerDataContainer>();

            if(OfficeData == null ||DataCenterData == null ||MobileWorkforceData == null)
            {
                OfficeData = SingletonMonoBehaviour<DataLibrary>.Instance.GetMapLocationData(eMapLocation.OFFICE );
                DataCenterData = SingletonMonoBehaviour<DataLibrary>.Instance.GetMapLocationData(eMapLocation.DATA_CENTER );
                MobileWorkforceData = SingletonMonoBehaviour<DataLibrary>.Instance.GetMapLocationData(eMapLocation.MOBILE_WORKFORCE );
            }
            return playerDataContainerCache.PlayerData;
        }
    }

    public static bool CanPlayLevel(int zLevelId)
    {
        // A boot-profile flag bypasses every prerequisite check.
        if(BootProfile.Prefab.UnlockAllLevels)
        {
            return true;
        }

        //retrieve the level data from the data library
        var levelData = SingletonMonoBehaviour<DataLibrary>.Instance.GetLevelData(zLevelId);
        // A level with no prerequisite list is playable. An empty list also returns true, because
        // the loop never runs.
        if(levelData.Prerequisites==null)
            return true;

        //if any one of these prereq levels is not complete, return false
        foreach(var prereqLevel in levelData.Prerequisites)
        {
            var result = GetResultForLevel(prereqLevel.Level);
            if(!ScoringHelper.IsResultComplete(result))
                return false;
        }
        return true;
    }
    public static eLevelResult GetResultForLevel(int zLevelId)
    {
        
        // Returns the first score recorded for the id, so a level that was never scored reads as
        // NO_STARS.
        foreach(var score in Data.progress.levelScores)
        {
            if(score.levelId==zLevelId)
                return score.result;
        }
        return eLevelResult.NO_STARS;
    }

    public static int GetNumLevelsCompleteInMapLocation(eMapLocation zLocation)
    {
        MapLocationData data = null;
        // Only the three named locations are handled. Their cached data must already be loaded
        // through Data.
        switch(zLocation)
        {
        case eMapLocation.OFFICE:
            data = OfficeData;
            break;
        case eMapLocation.DATA_CENTER:
            data = DataCenterData;
            break;
        case eMapLocation.MOBILE_WORKFORCE:
            data = MobileWorkforceData;
            break;
        }

        int numLevelsComplete = 0;

        foreach(var level in data.Levels)
        {
            var result = GetResultForLevel(level.LevelIndex);
            // Any result other than NO_STARS counts here, whereas CountNumCompleteLevels asks
            // ScoringHelper.IsResultComplete.
            if(result!=eLevelResult.NO_STARS)
                numLevelsComplete ++;
        }
        return numLevelsComplete;
    }

    public static bool IsLevelNew( int zLevelId )
    {
        //if the block of the level is NO_STARS
        eLevelResult result = GetResultForLevel( zLevelId );
        // A level is new when it has no stars yet and it can be played, either because all its
        // prerequisites are complete or because all levels are unlocked.
        if ( result == eLevelResult.NO_STARS )
        {
            //and if all its prereqs are ticked
            if ( CanPlayLevel( zLevelId ) )
            {
                //this is a new level
                return true;
            }
        }
    
        return false;
    }

    public static int CountNumCompleteLevels(bool zIgnoreTutorial =true)
    {
        int numLevels = 0;           

        foreach(var score in Data.progress.levelScores)
        {
            if(score.levelId == GameConstants.TUTORIAL_LEVEL_INDEX && zIgnoreTutorial)
                continue;

            if(ScoringHelper.IsResultComplete(score.result))
            {
                numLevels++;
            }
        }
        return numLevels;
    }

    public static int CountNumStarsEarned(bool zIgnoreTutorial =true)
    {
        int numStars = 0;           

        foreach(var score in Data.progress.levelScores)
        {
            if(score.levelId == GameConstants.TUTORIAL_LEVEL_INDEX && zIgnoreTutorial)
                continue;

            // For example, scores of ONE_STAR, THREE_STARS and NO_STARS add 1 + 3 + 0 = 4.
            switch(score.result)
            {
            case eLevelResult.NO_STARS:
                break;
            case eLevelResult.ONE_STAR:
                {
                    numStars+=1;
                    break;
                }
            case eLevelResult.TWO_STARS:
                {
                    numStars+=2;
                    break;
                }
            case eLevelResult.THREE_STARS:
                {
                    numStars+=3;
                    break;
                }
            }
        }
        return numStars;
    }

    public static int CountNumPerfectLevels(bool zIgnoreTutorial =true)
    {
        int numPerfects = 0;

        foreach(var score in Data.progress.levelScores)
        {
            if(score.levelId == GameConstants.TUTORIAL_LEVEL_INDEX && zIgnoreTutorial)
                continue;

            // Perfect here means exactly THREE_STARS, compared directly rather than through
            // ScoringHelper.IsResultPerfect as IsLocationPerfect does.
            if(score.result == eLevelResult.THREE_STARS)
            {
                numPerfects ++;
            }
        }
        return numPerfects;
    }

    /// <summary>
    /// Result ranges from 0 to 3. A location whose Levels array is empty counts as perfect.
    /// </summary>
    public static int CountNumPerfectLocations()
    {
        int numLocationsComplete =0;
        if(IsLocationPerfect(OfficeData))
            numLocationsComplete++;
        if(IsLocationPerfect(DataCenterData))
            numLocationsComplete++;
        if(IsLocationPerfect(MobileWorkforceData))
            numLocationsComplete++;

        return numLocationsComplete;
    }

    private static bool IsLocationPerfect(MapLocationData zData)
    {
        foreach(var level in zData.Levels)
        {
            if(!IsLocationLevelPerfect(level))
            {
                return false;
            }
        }

        return true;

    }

    /// <summary>
    /// Filled by the Data getter and read by the location queries.
    /// </summary>
    static MapLocationData OfficeData;
    static MapLocationData DataCenterData;
    static MapLocationData MobileWorkforceData;

    public static float LocationCompletion(eMapLocation zLocation)
    {
        switch(zLocation)
        {
        case eMapLocation.OFFICE:
            return LocationCompletion(OfficeData);
        case eMapLocation.DATA_CENTER:
            return LocationCompletion(DataCenterData);
        case eMapLocation.MOBILE_WORKFORCE:
            return LocationCompletion(MobileWorkforceData);
        default:
            return 0f;
        }
    }
    private static float LocationCompletion(MapLocationData zData)
    {
        float levelsCompleteCount = 0f;
        foreach(var level in zData.Levels)
        {

            // Counts complete levels in array order and stops at the first incomplete one, so only
            // an unbroken run from the start counts. For example, levels that are complete,
            // complete, incomplete and complete give 2 / 4 = 0.5.
            if(!IsLocationLevelComplete(level))
            {
                break;
            }
            levelsCompleteCount ++;
        }

        return levelsCompleteCount / zData.Levels.Length;
    }

    public static int CountNumEasterEggs()
    {
        int count = 0;
        foreach(var easterEgg in Data.progress.easterEggs)
        {
            if(easterEgg.found)
                count++;
        }

        return count;
    }

    /// <summary>
    /// Uses the container cached by Data, so Data must have been read first.
    /// </summary>
    public static bool CanSave {
        get {
            return playerDataContainerCache.CanSave;
        }
        set {
            playerDataContainerCache.CanSave = value;
        }
    }

    private static bool IsLocationLevelPerfect(MapLocationLevel zLevel)
    {
        var result = GetResultForLevel(zLevel.LevelIndex);
        return ScoringHelper.IsResultPerfect(result);
    }

    private static bool IsLocationLevelComplete(MapLocationLevel zLevel)
    {
        var result = GetResultForLevel(zLevel.LevelIndex);
        return ScoringHelper.IsResultComplete(result);
    }
}
