using UnityEngine;

/// <summary>
/// Root of the frontend scene. Its MenuPage holds one context per top-level page (the map screen);
/// SetUp opens the one the setup names. Pressing play on the map's location page starts that
/// level.
/// </summary>
[RequireComponent(typeof(MenuPage))]
public class Frontend : MonoBehaviour
{
	MenuPage topLevelPage;
	MapLocationInfoScreen locationInfoScreen;

	bool initialised;

	void Awake()
	{
		EnsureInitialised();
	}

	/// <summary>
	/// Runs once, from Awake or SetUp, whichever comes first.
	/// </summary>
	void EnsureInitialised()
	{
		if (initialised)
		{
			return;
		}

		initialised = true;
		topLevelPage = GetComponent<MenuPage>();

		// The location page is hidden until a location is opened, so inactive children count.
		locationInfoScreen = GetComponentInChildren<MapLocationInfoScreen>(true);
		locationInfoScreen.OnPlayGame.AddListener(HandlePlayGame);
	}

	/// <summary>
	/// Called while the frontend area is still switched off, before it is switched on.
	/// </summary>
	public void SetUp(FrontendSetup zSetup)
	{
		EnsureInitialised();
		topLevelPage.FindAndSetContext(zSetup.InitialTopLevelPage);
	}

	void HandlePlayGame(int zLevelId)
	{
		GameSetup gameSetup = new GameSetup();
		gameSetup.LevelId = zLevelId;
		SingletonMonoBehaviour<Overlord>.Instance.SwitchToGame(gameSetup);
	}
}
