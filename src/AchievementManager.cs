/*
 * Tracks every achievement defined in the DataLibrary, polls each one's progress every frame and
 * keeps the saved completion ratios in Player.Data in step. CreateAchievementList builds the list
 * once, binding each entry to a static AchievementLogicHelper method looked up by name, and
 * RepopulateFromPlayerData copies saved ratios into it. Update calls UpdateAllAchievements, which
 * announces each newly completed achievement through the save-needed and earned events and marks
 * the manager dirty. The same Update then writes every ratio back with WriteToPlayerData. The list
 * is created lazily, so RepopulateFromPlayerData can run before Start.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

public class AchievementManager : SingletonMonoBehaviour<AchievementManager>
{
    /// <summary>
    /// Order follows the DataLibrary categories, and every lookup below is a linear scan over it.
    /// </summary>
    private List<Achievement> achievementList;
    private bool dirty = false;

    private SafeEvent<DataUpdatedNeedSaveEvent> onDataUpdateNeedSaveEvent = new SafeEvent<DataUpdatedNeedSaveEvent>();
    private SafeEvent<AchievementEarnedEvent> onAchievementEarnedEvent = new SafeEvent<AchievementEarnedEvent>();

    public IListenableEvent<DataUpdatedNeedSaveEvent> OnDataUpdateNeedSaveEvent
    {
        get
        {
            return onDataUpdateNeedSaveEvent;
        }
    }

    public IListenableEvent<AchievementEarnedEvent> OnAchievementEarnedEvent
    {
        get
        {
            return onAchievementEarnedEvent;
        }
    }

    //This happens when some a new save is selected
    public void RepopulateFromPlayerData()
    {
        // A save can be selected before Start has run, so the list may not exist yet.
        EnsureAchievementListCreated();

        //First check if there is some achievement data stored in the player data
        if(Player.Data.playerAchievement.Length==0)
        {
            //There is no achievement data. Create some.
            Player.Data.playerAchievement = RefreshPlayerAchievementData().ToArray();
        }

        //Now we know there is some achievement data. Pass it to the achievements.
        foreach(var thisPlayerAchievementData in Player.Data.playerAchievement)
        {
            
            // Entries are matched by id. An id in the save with no achievement is logged and
            // skipped, and an achievement with no saved entry keeps its current ratio.
            var achievement = achievementList.Find( p => p.AchievementId == thisPlayerAchievementData.achievementId);
            if(achievement== null)
            {
                Debug.LogError("Achievement not found in achievement list: "+thisPlayerAchievementData.achievementId);
                continue;
            }
            achievement.CompletionRatio = thisPlayerAchievementData.completionRatio;
        }
    }

    /// <summary>
    /// Each entry holds only the id, so completionRatio stays at its default of 0. The result lists
    /// exactly the achievements already in achievementList, so that list must exist first.
    /// </summary>
    public List<PlayerAchievementData> RefreshPlayerAchievementData()
    {
        var newList = new List<PlayerAchievementData>();
        foreach(var achievement in achievementList)
        {
            var newAchievementData = new PlayerAchievementData(achievement.AchievementId);
            newList.Add(newAchievementData);
        }
        return newList;

    }
    //This function retrieves the achievement it represents
    public Achievement GetAchievement(int zAchievementId)
    {
        // An unknown id logs an error and returns null, so callers must check the result.
        foreach(var achievement in achievementList)
        {
            if(achievement.AchievementId == zAchievementId)
                return achievement;
        }
        Debug.LogError("Achievement manager singleton No achievement of id: "+ zAchievementId);
        return null;
    }

    /// <summary>
    /// Same search as GetAchievement but silent, so CheatCheev can probe ids that may not exist.
    /// </summary>
    public bool AchievementExists(int zAchievementId)
    {
        foreach(var achievement in achievementList)
        {
            if(achievement.AchievementId == zAchievementId)
                return true;
        }
        return false;
    }
    void Start()
    {
        EnsureAchievementListCreated();
        // Binds CheatCheev to the 9 key under the name ForceCheev.
        StaticCheatObject.RegisterForCheat("ForceCheev",this.CheatCheev,KeyCode.Alpha9);
    }

    /// <summary>
    /// Progress is polled first, so any completion found this frame is written back in this same
    /// frame.
    /// </summary>
    void Update()
    {
        //Check and update each achievement
        UpdateAllAchievements();

        if(dirty)
        {
            //some achievements were changed. save!
            dirty = false;
            WriteToPlayerData();
        }
    }

    void UpdateAllAchievements()
    {
        if(achievementList.Count>0)
        {
            foreach(var achievement in achievementList)
            {
                // Completed achievements are not polled again, so their logic functions stop
                // running once they are done.
                if(achievement.HasBeenCompleted)
                    continue;

                achievement.UpdateCompletion();
                if(achievement.HasBeenCompleted)
                {
                    // This event fires before Player.Data holds the new ratio. Update writes the
                    // ratio afterwards through WriteToPlayerData.
                    onDataUpdateNeedSaveEvent.Trigger(new DataUpdatedNeedSaveEvent());

                    onAchievementEarnedEvent.Trigger(new AchievementEarnedEvent(achievement.AchievementId));
                    Analytics.ReportAchievementUnlocked(achievement.AchievementId);

                    SingletonMonoBehaviour<AnalyticsLogic>.Instance.CheckRanks();
                    dirty = true;

                }
            }
        }
    }

    void EnsureAchievementListCreated()
    {
        if(achievementList == null)
            CreateAchievementList();
    }

    void CreateAchievementList()
    {
        achievementList = new List<Achievement>();
        //Find the list of achievements in the Data Library and add each one to the list
        var fullAchievementData = SingletonMonoBehaviour<DataLibrary>.Instance.GetAchievementData();
        
        // A name with no matching method still yields an achievement, bound to a delegate that
        // reports zero progress.
        foreach(var category in fullAchievementData.Categories)
        {
            foreach(var thisAchievement in category.Achievements)
            {
                var convertedFunction = FindLogicFunction(thisAchievement.AchievementLogicFunction);
                var achievement = new Achievement(thisAchievement.AchievementId,convertedFunction);
                achievementList.Add(achievement);
            }
        }
    }

    void WriteToPlayerData()
    {
        //convert the achievement list to the serialised data form
        List<PlayerAchievementData> convertedSave = new List<PlayerAchievementData>(Player.Data.playerAchievement);
        // The list copies the saved array, but its entries are the same PlayerAchievementData
        // objects, so a found entry is updated in place. Saved ids that no achievement has are
        // carried over unchanged.
        foreach(var thisAchievement in achievementList)
        {
            var achievementData = convertedSave.Find( p => p.achievementId == thisAchievement.AchievementId);       

            if(achievementData == null)
            {
                //this a new achievement not in the save list yet, add it
                achievementData = new PlayerAchievementData(thisAchievement.AchievementId);
                convertedSave.Add(achievementData);
            }


            achievementData.completionRatio = thisAchievement.CompletionRatio;
        }
        Player.Data.playerAchievement = convertedSave.ToArray();

    }

    Func<AchievementProgress> FindLogicFunction(string zStringToConvert)
    {
        //Turns the string representation of a function in the data file into a callable function
        var maybeAFunction = typeof(AchievementLogicHelper).GetMethod(zStringToConvert);
        // Type.GetMethod(string) finds public methods only.
        if(maybeAFunction == null)
        {
            Debug.LogError("No achievement logic function found for: " + zStringToConvert);
            return () => new AchievementProgress(0, 0, 0);
        }

        if(maybeAFunction.IsStatic==false)
            Debug.LogError("No achievement logic function found for: " + zStringToConvert);

        // Invoke with a null target and no arguments suits the parameterless static helpers. The
        // cast uses as, so a method that returns another type yields null.
        return () => maybeAFunction.Invoke(null, null) as AchievementProgress;
    }



    private int nextCheatAchievementId = 0;
    void CheatCheev()
    {
        // Skips ids that have no achievement, wrapping to 0 after 120. For example, with ids 0, 1
        // and 5, presses force 0, 1 and 5. The next press searches 6 to 120, wraps, and forces 0
        // again.
        while(!SingletonMonoBehaviour<AchievementManager>.Instance.AchievementExists(nextCheatAchievementId))
        {
            nextCheatAchievementId++;
            if(nextCheatAchievementId>120)
                nextCheatAchievementId=0;

        }
        foreach( Achievement thisAchievement in achievementList)
        {
            if(thisAchievement.AchievementId==nextCheatAchievementId)
                thisAchievement.ForceCompletion();
        }
        nextCheatAchievementId++;
    }

}
