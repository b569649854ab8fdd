using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Developer shortcut that records cheatResult for the listed levels and then reloads the frontend
/// on the map page.
/// </summary>
public class UnlockAllMap : MonoBehaviour
{
    [SerializeField]
    List<int> cheatLevels;
	
	// Alter this in the editor pre-build, can't think of a scenario where this would be desireable at runtime
    [SerializeField]
    eLevelResult cheatResult;

    // Awake is called when the MonoBehaviour instance is being loaded.
    void Awake()
    {
        StaticCheatObject.RegisterForCheat("UnlockAllLevels", Cheat, KeyCode.Keypad2);
    }

    void Cheat()
    {
        // Set any levels in the CheatLevels list to eLevelResult
        foreach(int levelIndex in cheatLevels)
        {
            Player.Data.progress.RecordLevelScore(levelIndex, cheatResult);
        }

        // Refresh the Map Screen with unlocked buttons.
        FrontendSetup setup = new FrontendSetup();
        setup.InitialTopLevelPage = eMenuPageIdentity.MAP_SCREEN;
        SingletonMonoBehaviour<Overlord>.Instance.SwitchToFrontend(setup, true);
    }
}
