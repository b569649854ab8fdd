using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the map screen's frontend dialogue scripts and shows only the map locations that still have
/// playable levels. On enable it finds the first unreached dialogue milestone whose prerequisite
/// levels all have scores, and starts its script. Update then advances that script one step per
/// frame. When the script completes, the milestone is recorded, the achievement popup manager is
/// notified and a save-needed event is fired. It also answers per-location queries about new and
/// playable levels.
/// </summary>
public class MapScreen : MonoBehaviour
{
#pragma warning disable 649 
    // Unity UI system serializable fields

    [SerializeField]
    FrontendScriptManager scriptManager;

    [SerializeField]
    int currentMilestone;

    [SerializeField]
    private MapLocationButton dataCentreButton;

    [SerializeField]
    private MapLocationButton officeButton;

    [SerializeField]
    private MapLocationButton mobileWorkforceButton;

#pragma warning restore 649 

    FrontendScriptExecutor scriptExecutor;

    /// <summary>
    /// Static, so listeners on it are shared by every MapScreen.
    /// </summary>
    static SafeEvent<DataUpdatedNeedSaveEvent> onDataUpdateNeedSaveEvent = new SafeEvent<DataUpdatedNeedSaveEvent>();

    public static IListenableEvent<DataUpdatedNeedSaveEvent> OnDataUpdateNeedSaveEvent
    {
        get { return onDataUpdateNeedSaveEvent; }
    }

    public FrontendScriptExecutor ScriptExecutor
    {
        get { return scriptExecutor; }
    }

    void OnEnable()
    {
        // Runs before the location buttons are refreshed, every time the screen is enabled.
        CheckDialogue();

        SetMapLocationButtonAvailability();
    }

    //called on object creation
    void Awake()
    {
        // Dialogue finish events from the script manager are routed to the running executor.
        scriptManager.OnScriptedDialogFinishedEvent.AddListener(HandleScriptedDialogFinishedEvent);
    }

    /// <summary>
    /// Returns true on the first level in the location that the player has not seen yet; a location
    /// with no levels returns false.
    /// </summary>
    public bool HasNewLevelsInMapLocation(eMapLocation zLocation)
    {
        MapLocationData mapLocationData = SingletonMonoBehaviour<DataLibrary>.Instance.GetMapLocationData(zLocation);
        List<MapLocationLevel> levels = new List<MapLocationLevel>(mapLocationData.Levels);
        foreach (MapLocationLevel level in levels)
        {
            if (Player.IsLevelNew(level.LevelIndex))
            {
                return true;
            }
        }

        return false;
    }
    
    // Update is called once per frame
    void Update()
    {
        // A null executor means no dialogue is running, so Update does nothing.
        if (scriptExecutor != null)
        {
            if (!scriptExecutor.IsComplete)
            {
                // Executes one step per frame until the script reports completion.
                scriptExecutor.ContinueExecution();
            }
            else
            {
                // Recorded only on completion, so a dialogue left unfinished is offered again on
                // the next enable.
                Player.Data.progress.RecordDialogueMilestone(currentMilestone);
                // Cleared so this completion block runs once per script.
                scriptExecutor = null;

                // free-up the achievement queue
                SingletonMonoBehaviour<AchievementPopupManager>.Instance.HandleFrontendCloseDialogEvent();

                // Tells listeners that the new milestone has to be saved.
                onDataUpdateNeedSaveEvent.Trigger(new DataUpdatedNeedSaveEvent());
            }
        }
    }

    void CheckDialogue()
    {
        FrontendScriptMilestones allMilestones = SingletonMonoBehaviour<DataLibrary>.Instance.GetFrontendScriptMilestone();
        
        foreach (FrontendScriptMilestone currentMilestoneStructure in allMilestones.Milestones)
        {
            // Milestones already reached are skipped; the rest are checked in list order.
            if (!Player.Data.progress.FindMilestoneReached(currentMilestoneStructure.ScriptID))
            {
                // Every prerequisite level must have a score entry, checked in order. For example,
                // with PreLevels 4 and 7, both scored, the check on 7 is the last index and starts
                // the script. If 4 has no score, the loop breaks without checking 7. A milestone
                // with an empty list never starts.
                for (int i = 0; i < currentMilestoneStructure.PreLevels.Length; i++)
                {
                    if (Player.Data.progress.FindLevelScoreEntry(currentMilestoneStructure.PreLevels[i].PreLevel) != null)
                    {
                        if (i == currentMilestoneStructure.PreLevels.Length - 1)
                        {
                            currentMilestone = currentMilestoneStructure.ScriptID;

                            FrontendScript scriptToLoad = SingletonMonoBehaviour<DataLibrary>.Instance.GetFrontendScript(currentMilestoneStructure.ScriptID);
                            scriptExecutor = new FrontendScriptExecutor(scriptToLoad);
                            // Two listeners: the script manager handles the dialogue itself, and
                            // this screen forwards the event to the achievement popup manager.
                            scriptExecutor.OnScriptedDialogue.AddListener(scriptManager.HandleScriptedDialogueEvent);
                            scriptExecutor.OnScriptedDialogue.AddListener(HandleScriptedDialogEvent);
                            // Returning right after this means at most one script starts per
                            // enable, and the first qualifying milestone in list order wins.
                            scriptExecutor.BeginExecution();

                            // only show one dialog at a time
                            return;
                        }
                    }
                    else
                    {
                        // First non matching level in chain, stop processing script
                        break;
                    }
                }
            }
        }
    }

	// Used to avoid unnecessary dependancies
    public void HandleScriptedDialogEvent(ScriptedDialogueEvent zEvent)
    {
        SingletonMonoBehaviour<AchievementPopupManager>.Instance.HandleScriptedFrontendDialogEvent(zEvent);
    }

    // the player can manually close the dialog
    public void HandleScriptedDialogFinishedEvent(ScriptedDialogFinishedEvent zEvent)
    {
        // Lets a player-closed dialog end the current executor's dialogue step.
        scriptExecutor.HandleScriptedDialogFinishedEvent(zEvent);
    }

    /// <summary>
    /// Controls whether a map button appears at all (based on whether or not there are any active levels left at that location)
    /// </summary>
    void SetMapLocationButtonAvailability()
    {
        // A location with no playable levels has its button hidden entirely.
        dataCentreButton.gameObject.SetActive(HasPlayableLevelsInMapLocation(eMapLocation.DATA_CENTER));
        officeButton.gameObject.SetActive(HasPlayableLevelsInMapLocation(eMapLocation.OFFICE));
        mobileWorkforceButton.gameObject.SetActive(HasPlayableLevelsInMapLocation(eMapLocation.MOBILE_WORKFORCE));
    }

    /// <summary>
    /// Returns true if a location has one or more levels still to be played
    /// </summary>
    bool HasPlayableLevelsInMapLocation(eMapLocation zLocation)
    {
        MapLocationData mapLocationData = SingletonMonoBehaviour<DataLibrary>.Instance.GetMapLocationData(zLocation);
        // Returns true on the first level that the player can play; an empty level list returns
        // false.
        List<MapLocationLevel> levels = new List<MapLocationLevel>(mapLocationData.Levels);
        foreach (MapLocationLevel level in levels)
        {
            if (Player.CanPlayLevel(level.LevelIndex))
            {
                return true;
            }
        }

        return false;
    }
}
