/*
 * Drives app startup and area switching as a singleton. Awake clones the boot profile and starts
 * loading the frontend, game and shared overlay scenes. Update then polls until all three are
 * loaded. At that point InitialiseApp switches on the overlay and routes to the frontend or the
 * game, based on the boot profile and the tutorial result. It then initialises the share services
 * and fires AppInitialisedEvent. Afterwards, the Switch methods turn one area off and the other
 * on, keeping currentState in step.
 */
using UnityEngine;

public class Overlord : SingletonMonoBehaviour<Overlord>
{
	private enum eState
	{
		/// <summary>
		/// This is the default until LoadScenes sets LOADING_SCENES; Update logs it as an odd
		/// state.
		/// </summary>
		NONE,
		LOADING_SCENES,
		IN_FRONTEND,
		IN_GAME,
	}
	
	//state
	private eState currentState;
	private BootProfile bootProfile;

	//areas
	private AppArea<Frontend> frontendArea = new AppArea<Frontend>("1Frontend");
	private AppArea<Game> gameArea = new AppArea<Game>("2Game");
	private AppArea<SharedOverlay> sharedMenuArea = new AppArea<SharedOverlay>("3SharedOverlay");

	public IListenableEvent AppInitialisedEvent { get { return appInitialisedEvent; } }
	private SafeEvent appInitialisedEvent = new SafeEvent();

	public BootProfile BootProfile
	{
		get{ return bootProfile; }
	}

	//--------------------------------------------------
	// GAMELOOP
	//--------------------------------------------------

	private void Awake()
	{
		LoadBootProfile();
		LoadScenes();
	}

	private void Update()
	{
		switch( currentState )
		{
			case eState.LOADING_SCENES:
				// Checked every frame until all three scenes are loaded. Once a switch made inside
				// InitialiseApp sets IN_FRONTEND or IN_GAME, this branch is no longer taken.
				if( frontendArea.IsSceneLoaded && gameArea.IsSceneLoaded && sharedMenuArea.IsSceneLoaded)
				{
					InitialiseApp();
				}
				break;
	
			case eState.IN_FRONTEND:
			case eState.IN_GAME:
				break;
	
			default:
				Debug.LogError("Overlord updating in odd state: "+currentState);
				break;
		}

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	//--------------------------------------------------
	// SWITCH SCENES
	//--------------------------------------------------

	public void SwitchToFrontend( FrontendSetup zFrontendSetup, bool force=false )
	{
		Player.CanSave = true;

		// With force set, a running frontend is switched off first, so it is set up again instead
		// of being stopped by the guard below.
		if (force && frontendArea.IsSwitchedOn) frontendArea.SwitchOff();

		//debug
		if(frontendArea.IsSwitchedOn)
		{
			Debug.LogError( "Attempt to switch to Frontend when already in Frontend!?" );
			return;
		}

		//If we arent in the frontend then we switch off whatever we are running
		if( gameArea.IsSwitchedOn )
		{
			gameArea.SwitchOff();
		}

		frontendArea.RootObject.SetUp( zFrontendSetup );
		frontendArea.SwitchOn();

		currentState = eState.IN_FRONTEND;

		AchievementPopupManager.Instance.SwitchToFrontend();
		SoundManager.Instance.ChangeAudioArea ("frontend_BACKGROUND");

		// Frees assets that are no longer referenced, such as those left behind by a game area
		// that was just switched off.
		Resources.UnloadUnusedAssets();
	}

	public void SwitchToGame( GameSetup zGameSetup )
	{
		//debug
		if( gameArea.IsSwitchedOn )
		{
			Debug.LogError( "Attempt to switch to Game when already in Game!?" );
			return;
		}
		
		if(frontendArea.IsSwitchedOn)
		{
			frontendArea.SwitchOff();
		}

		Game gameRoot = gameArea.RootObject;
		gameRoot.SetUp( zGameSetup );
		gameArea.SwitchOn();
		
		currentState = eState.IN_GAME;

		AchievementPopupManager.Instance.SwitchToGame();
		SoundManager.Instance.SetLevelBackgroundAudio(zGameSetup.LevelId);
	}

	//Switch between levels within the game
	public void SwitchGameLevel( GameSetup zGameSetup )
	{
		//if we are loading a level whilst already in the Game area.
		if( gameArea.IsSwitchedOn )
		{
			// Unlike SwitchToGame, an active game area is restarted rather than rejected, so the
			// level can change from inside the game; the frontend is not touched here.
			gameArea.SwitchOff();
		}

		Game gameRoot = gameArea.RootObject;
		gameRoot.SetUp( zGameSetup );
		gameArea.SwitchOn();
		
		currentState = eState.IN_GAME;

		AchievementPopupManager.Instance.SwitchToGame();
		SoundManager.Instance.SetLevelBackgroundAudio(zGameSetup.LevelId);
	}

	//--------------------------------------------------
	// INIT
	//--------------------------------------------------

	private void LoadBootProfile()
	{
		// The boot profile must exist before InitialiseApp runs, because ExecuteBootProfile reads
		// its BootTarget and setups.
		GameObject bootGameObject = BootProfile.PrefabGameObject.InstantiateClone(gameObject);
		bootProfile = bootGameObject.GetComponent<BootProfile>();
	}

	private void LoadScenes()
	{
		currentState = eState.LOADING_SCENES;
		frontendArea.LoadScene();
		gameArea.LoadScene();
		sharedMenuArea.LoadScene();
	}

	private void InitialiseApp()
	{
		sharedMenuArea.SwitchOn();

		ExecuteBootProfile();
		FacebookShare.Instance.InitialiseFacebook();
		TwitterShare.Instance.Initialise();
		appInitialisedEvent.Trigger();
	}

	private void ExecuteBootProfile()
	{
		switch(bootProfile.BootTarget)
		{
			case BootProfile.eBootTarget.FRONTEND:
			
				// A zero result for the tutorial level sends a frontend boot into the tutorial
				// game instead.
				if(Player.GetResultForLevel(GameConstants.TUTORIAL_LEVEL_INDEX) == 0)
				{
					GameSetup gameSetup = new GameSetup();
					gameSetup.LevelId = GameConstants.TUTORIAL_LEVEL_INDEX;
					SwitchToGame(gameSetup);
				}
				else
				{
					SwitchToFrontend( bootProfile.FrontendSetup, false );
				}
				break;
	
			case BootProfile.eBootTarget.GAME:
				
				// A game boot aimed at the tutorial goes to the frontend once the tutorial has a
				// non-zero result; any other level starts directly.
				if( bootProfile.GameSetup.LevelId == GameConstants.TUTORIAL_LEVEL_INDEX && Player.GetResultForLevel(GameConstants.TUTORIAL_LEVEL_INDEX) != 0)
				{
					SwitchToFrontend( bootProfile.FrontendSetup, false );
				}
				else
				{
					SwitchToGame( bootProfile.GameSetup );
				}
				break;
	
			default:
				Debug.LogError( "Unrecognised boot target "+bootProfile.BootTarget );
				break;
		}
			
	}
}
