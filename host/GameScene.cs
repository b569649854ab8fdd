using System;
using System.Collections.Generic;
using UnityEngine;
using static SceneKit;

/// <summary>
/// The scene "2Game": the Game root with its fades, the world (background, safe area, depth
/// manager; the entity managers make their own children) and the HUD page with its contexts,
/// buttons, displays, script overlays, context menus and effects.
/// </summary>
public static class GameScene
{
	public const string Name = "2Game";

	/// <summary>
	/// The non-build context menus: object name, type, and the largest button count a layout is
	/// made for (a layout is picked by its button count).
	/// </summary>
	private static readonly (string name, eGameContextMenuType type, Func<GameObject, GameContextMenu> add, int maxButtons)[] menus =
	{
		("TowerUpgrade", eGameContextMenuType.TOWER_UPGRADE, g => g.AddComponent<TowerUpgradeContextMenu>(), 4),
		("HubUpgrade", eGameContextMenuType.HUB_UPGRADE, g => g.AddComponent<HubUpgradeContextMenu>(), 4),
		("UserPortalPolicy", eGameContextMenuType.ISE_FEATURES, g => g.AddComponent<UserPortalContextMenu>(), 8),
		("UserPortalUpgrade", eGameContextMenuType.USER_PORTAL_UPGRADE, g => g.AddComponent<UserPortalUpgradeMenu>(), 4),
	};

	private static readonly eScoreType[] scoreEffects = { eScoreType.PRODUCTIVITY, eScoreType.SECURITY, eScoreType.SPEND };

	public static void Register()
	{
		EngineLoop.RegisterScene(Name, Build);
	}

	private static void Build()
	{
		GameObject lRoot = Node(null, Name);
		lRoot.AddComponent<LoadedSceneRoot>().sceneName = Name;

		MenuTransition lFadeIn = Fade(lRoot, "FadeIn", 1f, 0f);
		MenuTransition lFadeOut = Fade(lRoot, "FadeOut", 0f, 1f);

		GameObject lWorld = BuildWorld(lRoot);
		BuildHud(lRoot, lWorld);

		// Added last, so its Awake (which sets up the world and the HUD) finds them awake.
		lRoot.AddComponent<Game>().Set("fadeOutTransition", lFadeOut).Set("fadeInTransition", lFadeIn);
	}

	private static MenuTransition Fade(GameObject zParent, string zName, float zStartAlpha, float zEndAlpha)
	{
		UIWidget lWidget = Widget(zParent, zName, 2048, 1536);
		return lWidget.gameObject.AddComponent<MenuTransition>()
			.Set("fadeWidget", lWidget)
			.Set("startAlpha", zStartAlpha)
			.Set("endAlpha", zEndAlpha)
			.Set("duration", 0.5f);
	}

	//--------------------------------------------------
	// WORLD
	//--------------------------------------------------

	private static GameObject BuildWorld(GameObject zRoot)
	{
		GameObject lWorld = Node(zRoot, "World");
		lWorld.AddComponent<GameWorldDepthManager>();

		GameObject lBackground = Node(lWorld, "Background");
		GameBackgroundCollider lCollider = Add<GameBackgroundCollider>(lBackground, "Collider");
		// The background's collider covers the background, for the taps and drags on it.
		lCollider.gameObject.AddComponent<BoxCollider>().Set("m_Size", new Vector3(2048f, 1536f, 1f));
		SafeAreaSettableWidget lSafe = Widget(lBackground, "SafeArea", 2048, 1536).gameObject.AddComponent<SafeAreaSettableWidget>();
		lBackground.AddComponent<GameBackgroundContainer>().Set("coll", lCollider).Set("worldSafeWidget", lSafe);

		lWorld.AddComponent<GameWorld>();
		return lWorld;
	}

	//--------------------------------------------------
	// HUD
	//--------------------------------------------------

	/// <summary>
	/// Hud is a page whose contexts are WaveEnd, Game (the playing HUD), Pause, Results, Fail and
	/// Share. The script overlays, context menus and effects sit beside the contexts, shown
	/// whatever the context.
	/// </summary>
	private static void BuildHud(GameObject zRoot, GameObject zWorld)
	{
		GameObject lHud = Node(zRoot, "Hud");

		// WaveEnd: the wave report, the display's container being its parent's parent. Made before
		// the page, so the display wakes (at load) before the page hides this context; the report
		// shows it over the Game context, and going back to Game hides it.
		MenuPageContext lWaveEnd = Context(lHud, "WaveEnd", eMenuPageIdentity.GAME_WAVE_END);
		UIWidget lWaveStats = Widget(Node(lWaveEnd.gameObject, "Panel"), "Stats", 600, 400);
		lWaveStats.gameObject.AddComponent<GameHudWaveEndStatsDisplay>()
			.Set("resultPrefab", ResultLinePrefab("Host/WaveResultLine"))
			.Set("resultOffset", -60)
			.Set("perfect", Widget(lWaveStats.gameObject, "Perfect", 200, 60));

		MenuPage lPage = lHud.AddComponent<MenuPage>().Set("identity", eMenuPageIdentity.GAME);

		MenuPageContext lGame = Context(lHud, "Game", eMenuPageIdentity.GAME);
		MenuPageContext lPause = Context(lHud, "Pause", eMenuPageIdentity.GAME_PAUSE_MENU);
		MenuPageContext lResults = Context(lHud, "Results", eMenuPageIdentity.GAME_RESULTS);
		MenuPageContext lFail = Context(lHud, "Fail", eMenuPageIdentity.GAME_FAIL);
		MenuPageContext lShare = Context(lHud, "Share", eMenuPageIdentity.SHARE_SCREEN_POPUP);
		lPage.Set("initialContext", lGame);

		// Game: the part the scripts hide (hud), with the pause button and the part they may hide
		// apart (fullHud).
		GameObject lHudPart = Node(lGame.gameObject, "HudRoot");
		PauseButton lPauseButton = ContextButton<PauseButton>(lHudPart, "PauseButton", lPage, lPause).Set("pause", true);
		GameObject lFullHud = Node(lHudPart, "FullHud");

		PlayerCurrencyHudElement lCurrency = Add<PlayerCurrencyHudElement>(lFullHud, "Currency");
		lCurrency.Set("label", Label(lCurrency.gameObject, "Label")).Set("regularColour", Color.white).Set("dangerColour", Color.red).Set("changeDuration", 0.5f);
		ReactiveIntHudElement lWave = Add<ReactiveIntHudElement>(lFullHud, "Wave");
		lWave.Set("label", Label(lWave.gameObject, "Label")).Set("changeCurve", Curve()).Set("changeDuration", 0.3f);
		lFullHud.AddComponent<GameInfoHud>().Set("currencyDisplay", lCurrency).Set("waveDisplay", lWave);

		GameObject lSkip = Node(lFullHud, "SkipWave");
		Add<SkipWaveButton>(lSkip, "Button")
			.Set("fillSprite", Sprite(lSkip, "Fill"))
			.Set("firstTimeHint", Node(lSkip, "FirstTimeHint"))
			.Set("containerToSwitchOff", lSkip);

		Add<SpeedButton>(lFullHud, "SpeedNormal").Set("type", eGameSpeedType.NORMAL);
		Add<SpeedButton>(lFullHud, "SpeedFast").Set("type", eGameSpeedType.SPEED_UP);

		// Pause: resume, restart, quit, and the shared popups (profile, handbook, options).
		ContextButton<PauseButton>(lPause.gameObject, "Resume", lPage, lGame).Set("pause", false);
		ContextButton<RestartButton>(lPause.gameObject, "Restart", lPage, lGame);
		ContextButton<QuitButton>(lPause.gameObject, "Quit", lPage, lGame);
		OverlayScene.PopupButtons(lPause.gameObject);

		// Results: the end-of-level report with its stars, restart, quit (to the map).
		GameObject lStats = Node(lResults.gameObject, "Stats");
		GameHudGameEndStatsDisplay lEndStats = lStats.AddComponent<GameHudGameEndStatsDisplay>()
			.Set("resultPrefab", ResultLinePrefab("Host/ResultLine"))
			.Set("resultOffset", -60)
			.Set("perfect", Widget(lStats, "Perfect", 200, 60))
			.Set("starRating", StarRating(lStats, true));
		ContextButton<RestartButton>(lResults.gameObject, "Restart", lPage, lGame);
		ContextButton<QuitButton>(lResults.gameObject, "Quit", lPage, lGame);
		ContextButton<OpenShareScorePage>(lResults.gameObject, "Share", lPage, lShare);

		// Share: the level's score, back to the results.
		OverlayScene.SharePage(lShare.gameObject, lEndStats);
		ContextButton<ChangeContextButton>(lShare.gameObject, "Back", lPage, lResults);

		// Fail: restart, quit.
		Label(lFail.gameObject, "Title").text = "GAME OVER";
		ContextButton<RestartButton>(lFail.gameObject, "Restart", lPage, lGame);
		ContextButton<QuitButton>(lFail.gameObject, "Quit", lPage, lGame);

		BuildScriptOverlays(lHud);
		BuildContextMenus(lHud, zWorld);
		BuildEffects(lHud);

		lHud.AddComponent<GameHud>().Set("hud", lHudPart).Set("fullHud", lFullHud).Set("pauseButton", lPauseButton);
	}

	private static UILabel ResultLinePrefab(string zPath)
	{
		UILabel lLine = Label(null, "ResultLine");
		Prefab(zPath, lLine.gameObject);
		return lLine;
	}

	/// <summary>
	/// Three stars, each shown by scale.
	/// </summary>
	public static GameHudStarRatingDisplay StarRating(GameObject zParent, bool zInGame)
	{
		GameHudStarRatingDisplay lDisplay = Add<GameHudStarRatingDisplay>(zParent, "Stars");
		for (int i = 1; i <= 3; ++i)
		{
			GameHudStar lStar = Add<GameHudStar>(lDisplay.gameObject, "Star" + i);
			lStar.gameObject.AddComponent<UISprite>().spriteName = "star";
			lDisplay.Set("star" + i, lStar);
		}
		return lDisplay.Set("inGame", zInGame);
	}

	//--------------------------------------------------
	// SCRIPT OVERLAYS
	//--------------------------------------------------

	/// <summary>
	/// Conversation (two portrait sides, the typed text, a continue button), the information
	/// overlay with the "blackBars" overlay, and the hint with its finger.
	/// </summary>
	private static void BuildScriptOverlays(GameObject zHud)
	{
		GameObject lScript = Node(zHud, "Script");

		Conversation<GameHudConversationContext, GameHudConversationContext.ConversationSide>(lScript, eGameHudScriptContextType.CONVERSATION_OVERLAY);

		GameObject lInfo = Node(lScript, "Information");
		GameObject lBars = Node(lInfo, "BlackBars");
		lBars.AddComponent<GameHudBlackBarsContext>()
			.Set("overlayName", "blackBars")
			.Set("topBarSlide", Add<Slide>(lBars, "Top").Set("sliderSpeed", 4f))
			.Set("bottomBarSlide", Add<Slide>(lBars, "Bottom").Set("sliderSpeed", 4f))
			.Set("offScreenY", 0f)
			.Set("onScreenY", 1f);
		lInfo.AddComponent<GameHudScriptInfoContext>().Set("type", eGameHudScriptContextType.INFORMATION_OVERLAY);

		GameObject lHint = Node(lScript, "Hint");
		Label(lHint, "Text");
		GameHudHintFinger lFinger = Add<GameHudHintFinger>(lHint, "Finger");
		Add<SineBob>(lFinger.gameObject, "Bob");
		lHint.AddComponent<GameHudHintContext>().Set("type", eGameHudScriptContextType.HINTS);

		lScript.AddComponent<GameHudScriptManager>();
	}

	//--------------------------------------------------
	// CONTEXT MENUS
	//--------------------------------------------------

	/// <summary>
	/// The tower build menu has one layout of four buttons, one per menu position (Button0 to
	/// Button3); each other menu has one layout per button count ("Buttons1", "Buttons2", ...).
	/// </summary>
	private static void BuildContextMenus(GameObject zHud, GameObject zWorld)
	{
		GameObject lMenus = Node(zHud, "ContextMenus");
		Widget(lMenus, "SafeArea", 2048, 1536).gameObject.AddComponent<SafeAreaWidget>();

		GameObject lBuild = Node(lMenus, "TowerBuild");
		GameObject lLayout = Node(lBuild, "Buttons4");
		List<GameContextMenuButton> lButtons = new List<GameContextMenuButton>();
		for (int i = 0; i < (int)eGameContextMenuButtonPosition.MAX; ++i)
		{
			lButtons.Add(TowerBuildButton(lLayout, "Button" + i, (eGameContextMenuButtonPosition)i));
		}
		lLayout.AddComponent<TowerBuildContextSubMenu>().Set("buttons", lButtons);
		lBuild.AddComponent<TowerBuildContextMenu>().Set("type", eGameContextMenuType.TOWER_BUILD);

		foreach (var lMenu in menus)
		{
			GameObject lMenuObject = Node(lMenus, lMenu.name);
			for (int lCount = 1; lCount <= lMenu.maxButtons; ++lCount)
			{
				GameObject lCountLayout = Node(lMenuObject, "Buttons" + lCount);
				List<GameContextMenuButton> lCountButtons = new List<GameContextMenuButton>();
				for (int i = 0; i < lCount; ++i)
				{
					lCountButtons.Add(MenuButton<GameContextMenuButton>(lCountLayout, "Button" + i, (eGameContextMenuButtonPosition)Math.Min(i, 3)));
				}
				lCountLayout.AddComponent<GameContextSubMenu>().Set("buttons", lCountButtons);
			}
			lMenu.add(lMenuObject).Set("type", lMenu.type);
		}

		lMenus.AddComponent<GameContextMenuManager>().Set("worldObject", zWorld);
	}

	private static T MenuButton<T>(GameObject zParent, string zName, eGameContextMenuButtonPosition zPosition) where T : GameContextMenuButton
	{
		GameObject lButton = Node(zParent, zName);
		lButton.AddComponent<BoxCollider>();
		return lButton.AddComponent<T>()
			.Set("position", zPosition)
			.Set("buttonSprite", Sprite(lButton, "Sprite"))
			.Set("nameLabel", Label(lButton, "Name"))
			.Set("costLabel", Label(lButton, "Cost"))
			.Set("cantAffordOverlay", Sprite(lButton, "CantAfford"))
			.Set("blockedOverlay", Sprite(lButton, "Blocked"));
	}

	private static TowerBuildButton TowerBuildButton(GameObject zParent, string zName, eGameContextMenuButtonPosition zPosition)
	{
		TowerBuildButton lButton = MenuButton<TowerBuildButton>(zParent, zName, zPosition);
		List<TowerBuildButton.ColorData> lColours = new List<TowerBuildButton.ColorData>();
		foreach (eTowerType lType in Enum.GetValues(typeof(eTowerType)))
		{
			TowerBuildButton.ColorData lColour = new TowerBuildButton.ColorData();
			lColour.towerType = lType;
			lColour.iconSpriteName = "towerbuild_" + lType;
			lColours.Add(lColour);
		}
		return lButton.Set("colors", lColours)
			.Set("buttonBackgroundToColor", Sprite(lButton.gameObject, "Background"))
			.Set("iconSprite", Sprite(lButton.gameObject, "Icon"))
			.Set("coinCantAffordOverlay", Sprite(lButton.gameObject, "CoinCantAfford"));
	}

	//--------------------------------------------------
	// EFFECTS
	//--------------------------------------------------

	/// <summary>
	/// The effect prefabs are assets (registered under "Host/"), cloned under Effects when shown.
	/// </summary>
	private static void BuildEffects(GameObject zHud)
	{
		GameObject lEffects = Node(zHud, "Effects");
		List<GameHudEffect> lPrefabs = new List<GameHudEffect>();

		foreach (eScoreType lType in scoreEffects)
		{
			GameHudScoreEffect lEffect = Add<GameHudScoreEffect>(null, "ScoreEffect_" + lType);
			lEffect.Set("scoreType", lType).Set("label", Label(lEffect.gameObject, "Label"));
			PosLerp(lEffect);
			Prefab("Host/ScoreEffect_" + lType, lEffect.gameObject);
			lPrefabs.Add(lEffect);
		}

		GameHudCurrencyEffect lCurrency = Add<GameHudCurrencyEffect>(null, "CurrencyEffect");
		lCurrency.Set("label", Label(lCurrency.gameObject, "Label"));
		PosLerp(lCurrency);
		Prefab("Host/CurrencyEffect", lCurrency.gameObject);
		lPrefabs.Add(lCurrency);

		GameHudInfectionEffect lInfection = Add<GameHudInfectionEffect>(null, "InfectionEffect");
		lInfection.Set("infectionSprite", Sprite(lInfection.gameObject, "Infection"));
		Prefab("Host/InfectionEffect", lInfection.gameObject);
		lPrefabs.Add(lInfection);

		lEffects.AddComponent<GameHudEffectsManager>()
			.Set("prefabs", lPrefabs)
			.Set("currencyPosWidget", Widget(lEffects, "CurrencyPos", 10, 10));
	}

	private static void PosLerp(GameHudPosLerpEffect zEffect)
	{
		zEffect.Set("duration", 0.75f).Set("curve", Curve()).Set("endPos", new Vector2(0f, 80f));
	}
}
