/*
 * Component that owns one XML asset loader per kind of game data and answers lookups for all of
 * them. Awake builds each loader from a TextAsset list file assigned in the Inspector, so every
 * getter depends on Awake having run first; until then the loader fields are null. Getters turn
 * their arguments into a string key with DataLibraryHelper and pass it to the matching loader, so
 * any change to a key format there must still match the keys that loader holds. The interaction
 * permission lookup is the exception and uses the caller's name directly as the key.
 */
using System.Collections.Generic;
using UnityEngine;


public class DataLibrary : SingletonMonoBehaviour<DataLibrary>
{	
	/// <summary>
	/// Each list file below stays null until it is set in the Inspector and is passed to its loader
	/// in Awake without a check.
	/// </summary>
	[SerializeField]
	private TextAsset levelDataAssetListFile = default(TextAsset);

	[SerializeField]
	private TextAsset levelScriptAssetListFile = default(TextAsset);

	[SerializeField]
	private TextAsset frontendScriptAssetListFile = default(TextAsset);
	
	[SerializeField]
	private TextAsset frontendScriptMilestoneAssetListFile = default(TextAsset);

	[SerializeField]
	private TextAsset interactionPermissionDefinitionAssetList = default(TextAsset);

	[SerializeField]
	private TextAsset balanceDataListFile = default(TextAsset);

	[SerializeField]
	private TextAsset achievementDataListFile = default(TextAsset);	

	[SerializeField]
	private TextAsset handbookDataListFile = default(TextAsset);

	[SerializeField]
	private TextAsset mapLocationDataListFile = default(TextAsset);

	[SerializeField]
	private TextAsset playerPartnerLevelDataListFile = default(TextAsset);

	[SerializeField]
	private TextAsset definitionDataListFile = default(TextAsset);

	[SerializeField]
	private TextAsset audioDataListFile = default(TextAsset);

	// ------------------------------------------------------------

	private LevelDataLoader levelDataLoader;

	/// <summary>
	/// Every loader field stays null until Awake and is paired with the list file of the same kind.
	/// </summary>
	private LevelScriptLoader levelScriptLoader;

	private FrontendScriptLoader frontendScriptLoader;
	
	private FrontendScriptMilestoneLoader frontendScriptMilestoneLoader;
	
	private InteractionPermissionDefinitionLoader interactionPermissionDefinitionLoader;
	
	private BalanceDataLoader balanceDataLoader;
	
	private AchievementDataLoader achievementDataLoader;

	private HandbookDataLoader handbookDataLoader;

	private MapLocationDataLoader mapLocationDataLoader;

	private PlayerPartnerLevelDataLoader playerPartnerLevelDataLoader;

	private DefinitionDataLoader definitionDataLoader;

	private AudioDataLoader audioDataLoader;
	
	// ------------------------------------------------------------

    // Get the level data
	public LevelData GetLevelData(int zLevelId)
	{
		// The id is padded to two digits, so level 3 asks the loader for levelData_03.
		string key = DataLibraryHelper.BuildLevelDataKey(zLevelId);

		return this.levelDataLoader.GetAsset(key);
	}
	
	// Get all of the level data
	public List<LevelData> GetAllLevelData()
	{
		// A new list is filled on each call, and its order follows GetAssetKeys.
		List<LevelData> allData = new List<LevelData>();
		
		// GetAsset is called once for every key, so this requests every level asset the loader
		// lists.
		foreach(string key in this.levelDataLoader.GetAssetKeys())
		{
			allData.Add(this.levelDataLoader.GetAsset(key));
		}
		
		return allData;
	}

	// ------------------------------------------------------------

	public LevelScript GetLevelScript(int zLevelId)
	{
		string key = DataLibraryHelper.BuildLevelScriptKey(zLevelId);

		return this.levelScriptLoader.GetAsset(key);
	}

	// ------------------------------------------------------------

	public FrontendScript GetFrontendScript(int zLevelId)
	{
		// Frontend scripts use the same padding, so id 12 gives frontendScript_12 and id 5 gives
		// frontendScript_05.
		string key = DataLibraryHelper.BuildFrontendScriptKey(zLevelId);

		return this.frontendScriptLoader.GetAsset(key);
	}
	
	// ------------------------------------------------------------

	public FrontendScriptMilestones GetFrontendScriptMilestone()
	{
		string key = DataLibraryHelper.BuildFrontendScriptMilestoneKey();

		return this.frontendScriptMilestoneLoader.GetAsset(key);
	}

	// ------------------------------------------------------------

	public InteractionPermissionDefinition GetInteractionPermissionDefinition(string zName)
	{
		// No key builder here: zName is passed to the loader as given.
		return this.interactionPermissionDefinitionLoader.GetAsset(zName);
	}

	// ------------------------------------------------------------

	public BalanceData GetBalanceData()
	{
		// The key is a fixed name, so every call asks for the same asset.
		string key = DataLibraryHelper.BuildBalanceDataKey();
		
		return this.balanceDataLoader.GetAsset(key);
	}
	
	// ------------------------------------------------------------
	
	public AchievementData GetAchievementData()
	{
		string key = DataLibraryHelper.BuildAchievementDataKey();
		
		return this.achievementDataLoader.GetAsset(key);
	}
	
	// ------------------------------------------------------------

	public HandbookData GetHandbookData(eEntityHandbookType zType)
	{
		// The enum value is formatted by member name, giving handbookData_ followed by that name,
		// so there is one handbook asset per handbook type.
		string key = DataLibraryHelper.BuildHandbookDataKey(zType);

		return this.handbookDataLoader.GetAsset(key);
	}

	// ------------------------------------------------------------

	public MapLocationData GetMapLocationData(eMapLocation zLocation)
	{
		// Map locations are keyed the same way, as mapLocation_ followed by the enum member name.
		string key = DataLibraryHelper.BuildMapLocationKey(zLocation);

		return this.mapLocationDataLoader.GetAsset(key);
	}
	
	// ------------------------------------------------------------

	public PlayerPartnerLevelData GetPlayerPartnerLevelData()
	{
		string key = DataLibraryHelper.BuildPlayerPartnerLevelDataKey();

		return this.playerPartnerLevelDataLoader.GetAsset(key);
	}
	
	// ------------------------------------------------------------

	public DefinitionData GetDefinitionData()
	{
		string key = DataLibraryHelper.BuildDefinitionDataKey();
		
		return this.definitionDataLoader.GetAsset(key);
	}

	// ------------------------------------------------------------

	public AudioSavedData GetAudioData()
	{
		string key = DataLibraryHelper.BuildAudioDataKey();

		return this.audioDataLoader.GetAsset(key);
	}

	// ------------------------------------------------------------

	private void Awake()
	{
		// Unity calls Awake once when the component loads; another object's Awake can run earlier,
		// and a getter called from there would reach a null loader.
		this.levelDataLoader = new LevelDataLoader(this.levelDataAssetListFile);

		this.levelScriptLoader = new LevelScriptLoader(this.levelScriptAssetListFile);

		this.frontendScriptLoader = new FrontendScriptLoader(this.frontendScriptAssetListFile);
		
		this.frontendScriptMilestoneLoader = new FrontendScriptMilestoneLoader(this.frontendScriptMilestoneAssetListFile);

		this.interactionPermissionDefinitionLoader = new InteractionPermissionDefinitionLoader(this.interactionPermissionDefinitionAssetList);

		this.balanceDataLoader = new BalanceDataLoader(this.balanceDataListFile);
		
		this.achievementDataLoader = new AchievementDataLoader(this.achievementDataListFile);

		this.handbookDataLoader = new HandbookDataLoader(this.handbookDataListFile);

		this.mapLocationDataLoader = new MapLocationDataLoader(this.mapLocationDataListFile);

		this.playerPartnerLevelDataLoader = new PlayerPartnerLevelDataLoader(this.playerPartnerLevelDataListFile);
		
		this.definitionDataLoader = new DefinitionDataLoader(this.definitionDataListFile);

		this.audioDataLoader = new AudioDataLoader(this.audioDataListFile);
	}
}
