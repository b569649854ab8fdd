using System.Collections.Generic;
using UnityEngine;
using static SceneKit;

/// <summary>
/// The scene "1Frontend": the Frontend root page with one top-level context, the map. The map is a
/// page of its own (MapScreen) with the contexts Main (the three location buttons, the buttons
/// that open the shared popups, Share and ContactUs), Location (MapLocationInfoScreen: level
/// buttons, description, preview, play, close) and Share; the frontend conversation overlay (Script) sits beside the map.
/// </summary>
public static class FrontendScene
{
	public const string Name = "1Frontend";

	private static readonly (string name, eMapLocation location)[] locations =
	{
		("Office", eMapLocation.OFFICE),
		("DataCenter", eMapLocation.DATA_CENTER),
		("MobileWorkforce", eMapLocation.MOBILE_WORKFORCE),
	};

	public static void Register()
	{
		EngineLoop.RegisterScene(Name, Build);
	}

	private static void Build()
	{
		GameObject lRoot = Node(null, Name);
		lRoot.AddComponent<LoadedSceneRoot>().sceneName = Name;
		lRoot.AddComponent<MenuPage>();

		MenuPage lMap = PageContext(lRoot, "Map", eMenuPageIdentity.MAP_SCREEN);
		MenuPageContext lMain = Context(lMap.gameObject, "Main", eMenuPageIdentity.MAP_SCREEN);
		MenuPageContext lLocationContext = Context(lMap.gameObject, "Location", eMenuPageIdentity.MAP_SCREEN_LOCATION_POPUP);
		MenuPageContext lShare = Context(lMap.gameObject, "Share", eMenuPageIdentity.SHARE_SCREEN_POPUP);
		lMap.Set("initialContext", lMain);
		OverlayScene.SharePage(lShare.gameObject, null);
		ContextButton<ChangeContextButton>(lShare.gameObject, "Back", lMap, lMain);

		MapLocationInfoScreen lInfo = BuildLocationInfo(lLocationContext.gameObject, lMap);

		Dictionary<eMapLocation, MapLocationButton> lLocationButtons = new Dictionary<eMapLocation, MapLocationButton>();
		foreach (var lLocation in locations)
		{
			MapLocationButton lButton = ContextButton<MapLocationButton>(lMain.gameObject, lLocation.name, lMap, lLocationContext);
			lButton.Set("location", lLocation.location).Set("screen", lInfo);
			lLocationButtons.Add(lLocation.location, lButton);
		}
		OverlayScene.PopupButtons(lMain.gameObject);

		GameObject lConversation;
		// Beside the pages, so that it wakes at load, before the map's first OnEnable asks for a dialogue.
		FrontendScriptManager lScript = BuildConversation(lRoot, out lConversation);

		Sliding(ContextButton<OpenSharePage>(lMain.gameObject, "Share", lMap, lShare),
			new OpenSharePage.Pair { min = new Vector2(0f, -200f) }, lConversation);
		Sliding(Add<MapContactUsButton>(lMain.gameObject, "ContactUs"),
			new MapContactUsButton.Pair { min = new Vector2(0f, -200f) }, lConversation);

		lMap.gameObject.AddComponent<MapScreen>()
			.Set("scriptManager", lScript)
			.Set("officeButton", lLocationButtons[eMapLocation.OFFICE])
			.Set("dataCentreButton", lLocationButtons[eMapLocation.DATA_CENTER])
			.Set("mobileWorkforceButton", lLocationButtons[eMapLocation.MOBILE_WORKFORCE]);

		// Added last, so its Awake finds the location page's listeners ready.
		lRoot.AddComponent<Frontend>();
	}

	/// <summary>
	/// A button that slides in from zTransition's min to its max while no conversation shows.
	/// </summary>
	private static void Sliding(MenuButton zButton, object zTransition, GameObject zConversation)
	{
		zButton.Set("slideTime", 0.3f)
			.Set("slideCurve", Curve())
			.Set("transition", zTransition)
			.Set("conversationContext", zConversation);
	}

	/// <summary>
	/// Info: the level buttons are cloned into Info/Buttons from the LevelButton prefab.
	/// </summary>
	private static MapLocationInfoScreen BuildLocationInfo(GameObject zContext, MenuPage zMap)
	{
		GameObject lInfo = Node(zContext, "Info");

		List<MapLocationSpecificObject> lSpecific = new List<MapLocationSpecificObject>();
		foreach (var lLocation in locations)
		{
			lSpecific.Add(Add<MapLocationSpecificObject>(lInfo, "Title" + lLocation.name).Set("location", lLocation.location));
			Label(lSpecific[lSpecific.Count - 1].gameObject, "Label").text = lLocation.name;
		}

		UISprite lPlaySprite = Sprite(lInfo, "Play");
		GameObject lPlay = lPlaySprite.gameObject;
		lPlay.AddComponent<BoxCollider>();
		lPlay.AddComponent<MenuButtonTargetColour>();
		lPlay.AddComponent<MenuButtonTargetScale>();
		MapPlayButton.MapPlayButtonComponent lPlayColour = new MapPlayButton.MapPlayButtonComponent();
		lPlayColour.widget = lPlaySprite;
		MapPlayButton lPlayButton = lPlay.AddComponent<MapPlayButton>().Set("components", List(lPlayColour));

		return lInfo.AddComponent<MapLocationInfoScreen>()
			.Set("locationSpecificObjects", lSpecific.ToArray())
			.Set("descriptionLabel", Label(lInfo, "Description"))
			.Set("defaultDescriptionKey", "MAP_LOCATION_DEFAULT_DESCRIPTION")
			.Set("playLevelButton", lPlayButton)
			.Set("cancelButton", Add<MapCloseLocationButton>(lInfo, "Close"))
			.Set("blackout", Add<GenericEventButton>(lInfo, "Blackout"))
			.Set("mapscreen", zMap)
			.Set("buttonContainer", Widget(lInfo, "Buttons", 400, 1000))
			.Set("previewImage", Sprite(lInfo, "Preview"))
			.Set("buttonPrefab", LevelButtonPrefab())
			.Set("buttonSeparation", 120f)
			.Set("buttonOffset", new Vector2(0f, -60f))
			.Set("buttonDimension", new Vector2(300f, -100f));
	}

	/// <summary>
	/// A level button: its number sprite, stars and "new" shine.
	/// </summary>
	private static MapLevelButton LevelButtonPrefab()
	{
		UISprite lSprite = Sprite(null, "LevelButton");
		GameObject lButton = lSprite.gameObject;
		lButton.AddComponent<BoxCollider>();
		lButton.AddComponent<MenuButtonTargetScale>();

		MapLevelButton.MapLevelButtonComponent lNumber = new MapLevelButton.MapLevelButtonComponent();
		lNumber.widget = Sprite(lButton, "Number");
		lNumber.numberSprite = true;
		MapLevelButton.MapLevelButtonComponent lBack = new MapLevelButton.MapLevelButtonComponent();
		lBack.widget = lSprite;

		MapLevelButton lLevelButton = lButton.AddComponent<MapLevelButton>()
			.Set("components", List(lBack, lNumber))
			.Set("starRatingDisplay", GameScene.StarRating(lButton, false))
			.Set("newLevelShine", Node(lButton, "NewShine"));
		Prefab("Host/LevelButton", lButton);
		return lLevelButton;
	}

	private static FrontendScriptManager BuildConversation(GameObject zRoot, out GameObject zConversation)
	{
		GameObject lScript = Node(zRoot, "Script");
		zConversation = Conversation<FrontendConversationContext, FrontendConversationContext.ConversationSide>(lScript, eFrontendScriptContextType.CONVERSATION_OVERLAY).gameObject;

		return lScript.AddComponent<FrontendScriptManager>();
	}
}
