using System;
using UnityEngine;

/// <summary>
/// Holds the Serializable player data and adds save and load capabilities.
/// </summary>
public class PlayerDataContainer : MonoBehaviour {

	public enum eSaveAbility { CAN_SAVE, CANNOT_SAVE }
	
	private eSaveAbility ability;

  [SerializeField]
  private bool debugStartFresh;
	[SerializeField]
	private PlayerData playerData;
  [SerializeField]
  private string saveFileName = "save.xml";

	/// <summary>
	/// Start-fresh flags only take effect in the editor, so a build always tries to load the saved
	/// file.
	/// </summary>
	private bool ShouldStartFresh { get { return (debugStartFresh && Application.isEditor) || (BootProfile.Prefab.StartFresh && Application.isEditor); } }

	public PlayerData PlayerData { get { return playerData; } }

	private bool saveFlag = false;


	/// <summary>
	/// Skips the save system until the investment screen is shown.
	/// </summary>
	public bool CanSave { get { return ability == eSaveAbility.CAN_SAVE; } set { ability = (value == true) ? eSaveAbility.CAN_SAVE : eSaveAbility.CANNOT_SAVE; } }

  private string backupSaveFileName = "backupSave.xml";

  /// <summary>
  /// Attempts to load player data from disk or starts a new PlayerData object.
  /// </summary>
  private void Start()
  {
    // Stays null when starting fresh, which sends Start down the new-data branch.
    PlayerData loadedData = null;
    if (!ShouldStartFresh)
    {
		loadedData = LoadPlayerDataFromDisk ();
    }
	
    if (loadedData != null)
    {
      // An outdated version is swapped for a new PlayerData rather than migrated, so its progress
      // is discarded.
      loadedData = CheckPlayerDataVersion(loadedData);
      playerData = loadedData;
      // Achievements are repopulated only when data was loaded; a fresh PlayerData skips this.
      UpdateSystemsAfterLoading();
    }
    else
    {
      playerData = new PlayerData();
    }
    
    // Every source only raises a flag here; the actual write happens later in LateUpdate, so many
    // updates in one frame produce one save.
    PlayerGameStats.Instance.OnDataUpdateNeedSaveEvent.AddListener( HandleDataUpdated );
    AchievementManager.Instance.OnDataUpdateNeedSaveEvent.AddListener( HandleDataUpdated );
    PlayerOptions.Instance.OnDataUpdateNeedSaveEvent.AddListener( HandleDataUpdated );
    ScrollHintPopup.Instance.OnDataUpdateNeedSaveEvent.AddListener( HandleDataUpdated );

	Options.OnDeleteSave.AddListener( HandleDeleteSave );
	MapScreen.OnDataUpdateNeedSaveEvent.AddListener( HandleDataUpdated );

    StaticCheatObject.RegisterForCheat( "Save", SaveToFile, KeyCode.Keypad0 ); // VERY unsafe.  Saving at the wrong time can corrupt underlying player data state.
  }

  void LateUpdate()
  {
    // While saving is disabled the flag stays set, so the pending save runs on the first frame
    // after CanSave becomes true.
    if( saveFlag && ability == eSaveAbility.CAN_SAVE )
    {
      saveFlag = false;
      SaveToFile();
    }
  }

  void HandleDataUpdated( DataUpdatedNeedSaveEvent zSaveEvent )
  {
    saveFlag = true;
  }

  void HandleDeleteSave()
  {
	playerData = new PlayerData();
	RefreshSystemsAfterDeleting();
  }

  /// <summary>
  /// Saves the indicated PlayerData object to disk in Xml format.  
  /// </summary>
  private void SaveToFile()
  {
		UnityDebugLog.Log( "SAVE GAME");
	playerData.versionNumber = GameConstants.SAVE_VERSION_NUMBER; /** certainly shouldn't be here, but should be reconsidered later on */
    XmlHelper.SaveToDisk<PlayerData>(this.playerData, this.saveFileName);
    // The same data is written to both files, so the backup only helps when the main file fails to
    // load.
    XmlHelper.SaveToDisk<PlayerData>(this.playerData, this.backupSaveFileName);
  }
  
  
	/// <summary>
	/// Returns data from the main file, else from the backup, else null; any exception from either
	/// load is swallowed.
	/// </summary>
	private PlayerData LoadPlayerDataFromDisk() {
		try
		{
      return XmlHelper.LoadFromDisk<PlayerData>(this.saveFileName);
		}
		catch
		{
	      try
	      {
	        return XmlHelper.LoadFromDisk<PlayerData>(this.backupSaveFileName);
	      }
	      catch
	      {
	        return null;
	      }
		}
	}

  /// <summary>
  /// Updates the game after a save file has been loaded.
  /// </summary>
  private void UpdateSystemsAfterLoading()
  {
    AchievementManager.Instance.RepopulateFromPlayerData();
  }

  /// <summary>
  /// Update the game after the player data has been deleted.
  /// </summary>
  private void RefreshSystemsAfterDeleting()
  {
    // Achievements are rebuilt from the empty data before it is written, so both save files are
    // overwritten with fresh progress.
    UpdateSystemsAfterLoading();
    SaveToFile();
  }

  /// <summary>
  /// Checks the version number of a PlayerData object and generates a new up to date PlayerData if outdated. 
  /// </summary>
  private PlayerData CheckPlayerDataVersion(PlayerData data)
  {
    // Only an exact match of 2 is kept; any older or newer number yields a new PlayerData.
    if (data.versionNumber == GameConstants.SAVE_VERSION_NUMBER)
    {
      UnityDebugLog.Log("SAVE FILE VERSION compatible " + data.versionNumber);
      return data;
    }
    else
    {
      Debug.LogWarning("Player Data version outdated: " + data.versionNumber + ", want " + GameConstants.SAVE_VERSION_NUMBER);
      return new PlayerData();
    }
  }
}
