/*
 * Builds the shared overlay scene when EngineLoop runs the Build callback that Register hands it
 * under Name. The root is a page whose None context is its initial one, with Profile, Handbook and
 * Options contexts beside it, plus the achievement popup and reminder icon. Profile, Handbook and
 * Options are each a page of their own with a Main context and sub-contexts. Their Main buttons
 * and Back buttons are made once that nested page exists, because each ContextButton is tied to a
 * page and a target context. The achievement view and handbook entry prefabs are built once,
 * registered under "Host/", and shared by every screen that clones them. PopupButtons and
 * SharePage are public so that GameScene can put the same buttons and share page into its own
 * pages.
 */
using System.Collections.Generic;
using UnityEngine;
using static SceneKit;

/// <summary>
/// The scene "3SharedOverlay": the SharedOverlay root page with the contexts None (nothing shown),
/// Profile, Handbook and Options, and beside them the achievement popup and the reminder icon.
/// Also the share page that the map and the results page carry, and the buttons that open the
/// popups, which the map and the pause page carry.
/// </summary>
public static class OverlayScene
{
	public const string Name = "3SharedOverlay";

	/// <summary>
	/// Each row gives the context's object name, which is also its button's name in Main, the
	/// category handed to its achievements screen, rank screen and button, and the context's page
	/// identity. The row order is the order in which the contexts and Main's buttons are made.
	/// </summary>
	private static readonly (string name, ePlayerAchievementCategory category, eMenuPageIdentity page)[] profileCategories =
	{
		("Experience", ePlayerAchievementCategory.EXPERIENCE, eMenuPageIdentity.PROFILE_SCREEN_EXPERIENCE),
		("Specialization", ePlayerAchievementCategory.SPECIALIZATION, eMenuPageIdentity.PROFILE_SCREEN_SPECIALIZATION),
		("CustomerSatisfaction", ePlayerAchievementCategory.CUSTOMER_SATISFACTION, eMenuPageIdentity.PROFILE_SCREEN_CUSTOMER_SATISFACTION),
	};

	/// <summary>
	/// The identities match the Profile, Handbook and Options contexts that Build makes, so each
	/// button opens one of the overlay's popups.
	/// </summary>
	private static readonly (string name, eMenuPageIdentity page)[] popupButtons =
	{
		("Profile", eMenuPageIdentity.PROFILE_SCREEN),
		("Handbook", eMenuPageIdentity.HANDBOOK_SCREEN),
		("Options", eMenuPageIdentity.OPTIONS_SCREEN),
	};

	public static void Register()
	{
		// Only records Build with EngineLoop under Name. No objects are made until that callback
		// runs.
		EngineLoop.RegisterScene(Name, Build);
	}

	private static void Build()
	{
		GameObject lRoot = Node(null, Name);
		lRoot.AddComponent<LoadedSceneRoot>().sceneName = Name;
		MenuPage lPage = lRoot.AddComponent<MenuPage>();

		// None is set as the root page's initialContext. CloseButton returns to it through the
		// same NONE identity.
		MenuPageContext lNone = Context(lRoot, "None", eMenuPageIdentity.NONE);
		lPage.Set("initialContext", lNone);

		BuildProfile(lRoot);
		BuildHandbook(lRoot);
		BuildOptions(lRoot);
		BuildAchievementPopup(lRoot);

		// Added once all four sections and their components already exist under the root.
		lRoot.AddComponent<SharedOverlay>();
	}

	/// <summary>
	/// The buttons that open the overlay's popups, which the map and the pause page carry.
	/// </summary>
	public static void PopupButtons(GameObject zParent)
	{
		foreach (var lPopup in popupButtons)
		{
			// Each call makes a fresh set of three buttons under the caller's object, so the map
			// and the pause page hold separate buttons that open the same overlay contexts.
			Add<OpenSharedPopup>(zParent, lPopup.name).Set("pageIdentity", lPopup.page);
		}
	}

	/// <summary>
	/// Closes the overlay's popup (shows its None context).
	/// </summary>
	private static void CloseButton(GameObject zParent)
	{
		Add<OpenSharedPopup>(zParent, "Close").Set("pageIdentity", eMenuPageIdentity.NONE);
	}

	private static SidewaysScalingSprite Bar(GameObject zParent, string zName)
	{
		// Every bar in this scene gets the same maxWidth of 300: the partner bar, each rank bar
		// and each category button's progress bar.
		return Sprite(zParent, zName).gameObject.AddComponent<SidewaysScalingSprite>().Set("maxWidth", 300f);
	}

	//--------------------------------------------------
	// PROFILE
	//--------------------------------------------------

	/// <summary>
	/// Main shows the partner level and a button per achievement category; each category has a
	/// context with its achievements (cloned from the AchievementView prefab) and its rank.
	/// </summary>
	private static void BuildProfile(GameObject zRoot)
	{
		// Profile is a context of the root page and, once PlayerProfileScreen is added below, also
		// a page whose contexts are Main and one per category.
		GameObject lProfileObject = Context(zRoot, "Profile", eMenuPageIdentity.PROFILE_SCREEN).gameObject;
		UILabel lPartnerLevel = Label(lProfileObject, "PartnerLevel");
		PartnerLevelLabelColourer lColourer = lPartnerLevel.gameObject.AddComponent<PartnerLevelLabelColourer>().Set("levelLabel", lPartnerLevel);
		SidewaysScalingSprite lPartnerBar = Bar(lProfileObject, "PartnerLevelBar");
		UITexture lShield = Add<UITexture>(lProfileObject, "Shield");

		MenuPageContext lMain = Context(lProfileObject, "Main", eMenuPageIdentity.PROFILE_SCREEN_MAIN);
		CloseButton(lMain.gameObject);
		// One prefab is made here and handed to all three category screens.
		PlayerProfileAchievementView lViewPrefab = AchievementViewPrefab();

		List<(MenuPageContext context, ePlayerAchievementCategory category, string name)> lCategories = new List<(MenuPageContext, ePlayerAchievementCategory, string)>();
		foreach (var lCategory in profileCategories)
		{
			MenuPageContext lCategoryContext = Context(lProfileObject, lCategory.name, lCategory.page);
			GameObject lCategoryObject = lCategoryContext.gameObject;

			UIWidget lScrollView = Widget(lCategoryObject, "ScrollView", 900, 700);
			UIScrollView lScroll = lScrollView.gameObject.AddComponent<UIScrollView>();
			UIPanel lPanel = Add<UIPanel>(lScrollView.gameObject, "Achievements");
			// Each screen uses a grid three cells wide with 300 by -250 cells, the same negative-y
			// form as the handbook's 160 by -160 grid.
			Add<PlayerProfileAchievementsScreen>(lCategoryObject, "AchievementsScreen")
				.Set("category", lCategory.category)
				.Set("prefab", lViewPrefab)
				.Set("scroll", lScroll)
				.Set("containerPanel", lPanel)
				.Set("scrollView", lScrollView)
				.Set("achievementGridWidth", 3)
				.Set("achievementGridCellSize", new Vector2(300f, -250f));

			GameObject lRank = Node(lCategoryObject, "Rank");
			lRank.AddComponent<PlayerProfileRankScreen>()
				.Set("category", lCategory.category)
				.Set("partnerLevelLabel", Label(lRank, "Label"))
				.Set("partnerLevelProportionSprite", Bar(lRank, "Bar"));

			// The context is kept so that its buttons can be made in the second pass, after the
			// page component exists.
			lCategories.Add((lCategoryContext, lCategory.category, lCategory.name));
		}

		// ContextButton needs the page, so Main's category buttons and each category's Back button
		// are made only after PlayerProfileScreen is on the Profile object.
		MenuPage lProfile = lProfileObject.AddComponent<PlayerProfileScreen>();
		foreach (var lCategory in lCategories)
		{
			PlayerProfileCategoryButton lButton = ContextButton<PlayerProfileCategoryButton>(lMain.gameObject, lCategory.name, lProfile, lCategory.context);
			lButton.Set("category", lCategory.category)
				.Set("progressScale", Bar(lButton.gameObject, "Progress"))
				.Set("categoryRank", Label(lButton.gameObject, "Rank"));
			// Every category's Back button leads to Main of the same Profile page.
			ContextButton<PlayerProfileBackButton>(lCategory.context.gameObject, "Back", lProfile, lMain);
		}

		// shieldTextures is given an empty list, so no shield texture is set from here.
		lProfile.Set("identity", eMenuPageIdentity.PROFILE_SCREEN)
			.Set("initialContext", lMain)
			.Set("partnerLevelLabel", lPartnerLevel)
			.Set("partnerLevelLabelColourer", lColourer)
			.Set("partnerLevelProportionSprite", lPartnerBar)
			.Set("shield", lShield)
			.Set("shieldTextures", new List<Texture>());
	}

	private static PlayerProfileAchievementView AchievementViewPrefab()
	{
		GameObject lView = Node(null, "AchievementView");
		lView.AddComponent<BoxCollider>();
		UISprite lFillSprite = Sprite(lView, "Fill");
		ScalingSprite lFill = lFillSprite.gameObject.AddComponent<ScalingSprite>().Set("maxHeight", 100f);
		UIWidget lCounter = Widget(lView, "Counter", 100, 40);
		PlayerProfileAchievementView lComponent = lView.AddComponent<PlayerProfileAchievementView>()
			.Set("nameLabel", Label(lView, "Name"))
			.Set("descriptionLabel", Label(lView, "Description"))
			.Set("stampSprite", Sprite(lView, "Stamp"))
			.Set("unachievedStampSprite", Sprite(lView, "UnachievedStamp"))
			.Set("lockSprite", Sprite(lView, "Lock"))
			.Set("outlineSprite", Sprite(lView, "Outline"))
			.Set("newGlow", Sprite(lView, "NewGlow"))
			.Set("fill", lFill)
			.Set("fillSprite", lFillSprite)
			.Set("fillCompleteColourOffset", 0.5f)
			.Set("progressCounter", Label(lCounter.gameObject, "Count"))
			.Set("progressCounterContainer", lCounter)
			.Set("progressCounterOf", Label(lCounter.gameObject, "Of"));
		// The returned component, not the GameObject, is what each achievements screen receives as
		// its prefab.
		Prefab("Host/AchievementView", lView);
		return lComponent;
	}

	//--------------------------------------------------
	// HANDBOOK
	//--------------------------------------------------

	/// <summary>
	/// Main has a button per category (and the vendor page); each category context has its screen,
	/// whose entries are cloned from the HandbookEntry prefab into its Buttons, and a Back button.
	/// </summary>
	private static void BuildHandbook(GameObject zRoot)
	{
		GameObject lHandbookObject = Context(zRoot, "Handbook", eMenuPageIdentity.HANDBOOK_SCREEN).gameObject;
		MenuPageContext lMain = Context(lHandbookObject, "Main", eMenuPageIdentity.HANDBOOK_SCREEN_MAIN);
		CloseButton(lMain.gameObject);
		// As with the achievement view, this single entry prefab is shared by all five category
		// screens.
		HandbookSelectionButton lEntryPrefab = HandbookEntryPrefab();

		HandbookURLButton lDefenceUrl = null;
		HandbookURLButton lEasterEggUrl = null;
		List<(MenuPageContext context, eEntityHandbookType type, string name)> lCategories = new List<(MenuPageContext, eEntityHandbookType, string)>();
		// Each row gives the context name, which is also its Main button's name, the handbook type
		// set on the screen and its button, and the context's page identity.
		foreach ((string name, eEntityHandbookType type, eMenuPageIdentity page) lCategory in new (string, eEntityHandbookType, eMenuPageIdentity)[]
			{
				("Threats", eEntityHandbookType.THREAT, eMenuPageIdentity.HANDBOOK_SCREEN_PAGE_THREATS),
				("Defences", eEntityHandbookType.DEFENCE, eMenuPageIdentity.HANDBOOK_SCREEN_PAGE_DEFENCES),
				("Characters", eEntityHandbookType.CHARACTER, eMenuPageIdentity.HANDBOOK_SCREEN_PAGE_CHARACTERS),
				("Traffic", eEntityHandbookType.TRAFFIC, eMenuPageIdentity.HANDBOOK_SCREEN_PAGE_TRAFFIC),
				("EasterEggs", eEntityHandbookType.EASTER_EGG, eMenuPageIdentity.HANDBOOK_SCREEN_EASTER_EGGS),
			})
		{
			MenuPageContext lCategoryContext = Context(lHandbookObject, lCategory.name, lCategory.page);
			GameObject lScreenObject = Node(lCategoryContext.gameObject, "Screen");
			HandbookCategoryScreen lScreen;
			// The type picks the screen class. Only the Defence and EasterEggs screens get a Link
			// button.
			switch (lCategory.type)
			{
				case eEntityHandbookType.THREAT:
					lScreen = lScreenObject.AddComponent<HandbookThreatScreen>();
					break;
				case eEntityHandbookType.DEFENCE:
					lDefenceUrl = Add<HandbookURLButton>(lScreenObject, "Link");
					lScreen = lScreenObject.AddComponent<HandbookDefenceScreen>().Set("urlButton", lDefenceUrl);
					break;
				case eEntityHandbookType.CHARACTER:
					lScreen = lScreenObject.AddComponent<HandbookCharacterScreen>();
					break;
				case eEntityHandbookType.TRAFFIC:
					lScreen = lScreenObject.AddComponent<HandbookTrafficScreen>();
					break;
				// Of the five rows, only EASTER_EGG reaches this branch. A type missing from the
				// cases above would land here too.
				default:
					// Nothing gives the secrets page's Link a URL or shows it.
					lEasterEggUrl = Add<HandbookURLButton>(lScreenObject, "Link");
					lEasterEggUrl.gameObject.SetActive(false);
					// The secrets screen also receives the info popup and its two buttons, all
					// built under the same Screen object.
					lScreen = lScreenObject.AddComponent<HandbookEasterEggsScreen>()
						.Set("urlButton", lEasterEggUrl)
						.Set("infoButtons", EasterEggInfo(lScreenObject));
					break;
			}
			// These settings are the same whatever the screen class: a grid four cells wide of 160
			// by -160 cells, and entries cloned into the Buttons widget.
			lScreen.Set("type", lCategory.type)
				.Set("nameLabel", Label(lScreenObject, "Name"))
				.Set("descriptionLabel", Label(lScreenObject, "Description"))
				.Set("prefab", lEntryPrefab)
				.Set("buttonContainer", Widget(lScreenObject, "Buttons", 800, 600))
				.Set("buttonGridWidth", 4)
				.Set("buttonGridCellSize", new Vector2(160f, -160f))
				.Set("assetContainer", Node(lScreenObject, "Asset"));
			lCategories.Add((lCategoryContext, lCategory.type, lCategory.name));
		}

		// Vendor is not in lCategories, so its two context buttons are added by hand below: one in
		// Main that opens it, and a Back that returns to Main.
		MenuPageContext lVendor = Context(lHandbookObject, "Vendor", eMenuPageIdentity.HANDBOOK_SCREEN_PAGE_CALRANEX);
		Add<HandbookCalranexContactUsButton>(lVendor.gameObject, "ContactUs");
		Add<HandbookCalranexLearnMoreButton>(lVendor.gameObject, "LearnMore");

		// This follows the same second-pass order as Profile: the page component exists before any
		// ContextButton refers to it.
		HandbookScreen lHandbook = lHandbookObject.AddComponent<HandbookScreen>();
		foreach (var lCategory in lCategories)
		{
			ContextButton<HandbookCategoryButton>(lMain.gameObject, lCategory.name, lHandbook, lCategory.context).Set("type", lCategory.type);
			ContextButton<HandbookBackButton>(lCategory.context.gameObject, "Back", lHandbook, lMain);
		}
		ContextButton<ChangeContextButton>(lMain.gameObject, "Vendor", lHandbook, lVendor);
		ContextButton<HandbookBackButton>(lVendor.gameObject, "Back", lHandbook, lMain);

		lHandbook.Set("identity", eMenuPageIdentity.HANDBOOK_SCREEN).Set("initialContext", lMain);
	}

	private static HandbookSelectionButton HandbookEntryPrefab()
	{
		GameObject lEntry = Node(null, "HandbookEntry");
		lEntry.AddComponent<BoxCollider>();
		HandbookSelectionButton lButton = lEntry.AddComponent<HandbookSelectionButton>()
			.Set("nameLabel", Label(lEntry, "Name"))
			.Set("inactiveCover", Widget(lEntry, "InactiveCover", 150, 150))
			.Set("selectedGlow", Sprite(lEntry, "SelectedGlow"));
		Prefab("Host/HandbookEntry", lEntry);
		return lButton;
	}

	/// <summary>
	/// The easter eggs' extra-info popup (hidden until asked for), and two buttons that open it.
	/// </summary>
	private static List<HandbookEasterEggInfoButton> EasterEggInfo(GameObject zScreen)
	{
		GameObject lPopupObject = Node(zScreen, "InfoPopup");
		HandbookEasterEggInfoPopup lPopup = lPopupObject.AddComponent<HandbookEasterEggInfoPopup>()
			.Set("titleText", Label(lPopupObject, "Title"))
			.Set("infoText", Label(lPopupObject, "Info"));
		Add<CloseEasterEggInfoButton>(lPopupObject, "Close").Set("infoPopup", lPopup);
		// The popup is deactivated only after its labels and Close button are attached, so it
		// starts hidden but complete.
		lPopupObject.SetActive(false);

		List<HandbookEasterEggInfoButton> lButtons = new List<HandbookEasterEggInfoButton>();
		// Both info buttons point at the same single popup through infoPage.
		for (int i = 0; i < 2; ++i)
		{
			HandbookEasterEggInfoButton lButton = Add<HandbookEasterEggInfoButton>(zScreen, "InfoButton" + i).Set("infoPage", lPopup);
			Label(lButton.gameObject, "Label");
			lButtons.Add(lButton);
		}
		return lButtons;
	}

	//--------------------------------------------------
	// OPTIONS
	//--------------------------------------------------

	/// <summary>
	/// Main: volume sliders, mute, erase save (with its confirm overlay), credits, legal, links.
	/// </summary>
	private static void BuildOptions(GameObject zRoot)
	{
		GameObject lOptionsObject = Context(zRoot, "Options", eMenuPageIdentity.OPTIONS_SCREEN).gameObject;
		// Unlike Profile and Handbook, the page component is added before its contexts. Main
		// shares the page's own identity, OPTIONS_SCREEN.
		MenuPage lOptionsPage = lOptionsObject.AddComponent<MenuPage>().Set("identity", eMenuPageIdentity.OPTIONS_SCREEN);

		MenuPageContext lMain = Context(lOptionsObject, "Main", eMenuPageIdentity.OPTIONS_SCREEN);
		MenuPageContext lCredits = Context(lOptionsObject, "Credits", eMenuPageIdentity.OPTIONS_SCREEN_CREDITS);
		MenuPageContext lLegal = Context(lOptionsObject, "Legal", eMenuPageIdentity.OPTIONS_SCREEN_LEGAL_INFORMATION);
		lOptionsPage.Set("initialContext", lMain);

		GameObject lMainObject = lMain.gameObject;
		UISlider lMusic = Add<UISlider>(lMainObject, "MusicVolume");
		UISlider lSfx = Add<UISlider>(lMainObject, "SfxVolume");
		Add<MuteSoundButton>(lMainObject, "Mute").Set("muteSprite", Sprite(lMainObject, "MuteSprite"));

		GameObject lOverlay = Node(lMainObject, "DeleteSaveOverlay");
		// The EraseSave, Confirm and Decline buttons all hold the same overlay. Confirm is also a
		// context button that returns to Main.
		Add<EraseSaveButton>(lMainObject, "EraseSave").Set("deleteSaveOverlay", lOverlay);
		ContextButton<ConfirmDeleteSaveButton>(lOverlay, "Confirm", lOptionsPage, lMain).Set("deleteSaveOverlay", lOverlay);
		Add<DeclineDeleteSaveButton>(lOverlay, "Decline").Set("deleteSaveOverlay", lOverlay);
		// The overlay is built whole and then hidden, so the erase confirmation starts off.
		lOverlay.SetActive(false);

		ContextButton<ChangeContextButton>(lMainObject, "Credits", lOptionsPage, lCredits);
		ContextButton<ChangeContextButton>(lMainObject, "Legal", lOptionsPage, lLegal);
		Add<OptionsLinkButton>(lMainObject, "Privacy").Set("linkType", OptionsLinkButton.eOptionsLink.PRIVACY);
		Add<OptionsLinkButton>(lMainObject, "Terms").Set("linkType", OptionsLinkButton.eOptionsLink.TERMS);
		CloseButton(lMainObject);

		LocalisedLabel(lCredits.gameObject, "Text", "OPTIONS_CREDITS");
		LocalisedLabel(lLegal.gameObject, "Text", "OPTIONS_LEGAL");
		// Only the Credits Back button is kept and handed to Options as optionsBackButton. The
		// Legal Back button is made but not referenced further.
		OptionsBackButton lBack = ContextButton<OptionsBackButton>(lCredits.gameObject, "Back", lOptionsPage, lMain);
		ContextButton<OptionsBackButton>(lLegal.gameObject, "Back", lOptionsPage, lMain);

		Options lOptions = lOptionsObject.AddComponent<Options>()
			.Set("musicSlider", lMusic)
			.Set("sfxSlider", lSfx)
			.Set("optionsBackButton", lBack)
			.Set("pageContainer", lOptionsPage);
		// The sliders' On Value Change, as set in the inspector.
		lMusic.onChange.Add(new EventDelegate(lOptions, "ChangeMusicVolume"));
		// EventDelegate finds its target by method name, so these two strings must keep matching
		// method names on Options.
		lSfx.onChange.Add(new EventDelegate(lOptions, "ChangeSfxVolume"));
	}

	//--------------------------------------------------
	// ACHIEVEMENTS
	//--------------------------------------------------

	/// <summary>
	/// The sliding popup registers itself with the AchievementPopupManager when it wakes (at load).
	/// </summary>
	private static void BuildAchievementPopup(GameObject zRoot)
	{
		GameObject lPopupObject = Node(zRoot, "AchievementPopup");
		lPopupObject.AddComponent<BoxCollider>();
		// inPos and outPos differ only in y, 600 against 900, a gap of 300. The timing is set as
		// showDuration 3 and transitionTime 0.5.
		SlidingAchievementPopup lPopup = lPopupObject.AddComponent<SlidingAchievementPopup>()
			.Set("achievementNameLabel", Label(lPopupObject, "Name"))
			.Set("achievementImage", Sprite(lPopupObject, "Image"))
			.Set("showDuration", 3f)
			.Set("transitionTime", 0.5f)
			.Set("inPos", new Vector2(0f, 600f))
			.Set("outPos", new Vector2(0f, 900f))
			.Set("movementCurve", Curve());
		Add<AchievementPopupCloseButton>(lPopupObject, "Close").Set("achievementPopup", lPopup);

		GameObject lReminder = Node(zRoot, "AchievementReminder");
		// The icon carries PROFILE_SCREEN, the same identity as the Profile context and its
		// PopupButtons entry.
		lReminder.AddComponent<AchievementReminderIcon>()
			.Set("pageIdentity", eMenuPageIdentity.PROFILE_SCREEN)
			.Set("icon", Sprite(lReminder, "Icon").gameObject);
	}

	//--------------------------------------------------
	// SHARE PAGE
	//--------------------------------------------------

	/// <summary>
	/// A share page: the message, its picture, the share buttons and the connection page they
	/// report to. With zGameEndStats it shares the level's score.
	/// </summary>
	public static void SharePage(GameObject zContext, GameHudGameEndStatsDisplay zGameEndStats)
	{
		// shareScore is true only when zGameEndStats is given, as the results page does. A caller
		// passing null gets a message without the level's score.
		GameObject lMessageObject = Node(zContext, "Message");
		ShareMessage lMessage = lMessageObject.AddComponent<ShareMessage>()
			.Set("shareMessageLabel", Label(lMessageObject, "Text"))
			.Set("sharePicture", Sprite(lMessageObject, "Picture"))
			.Set("gameEndStats", zGameEndStats)
			.Set("shareScore", zGameEndStats != null);

		GameObject lVisualObject = Node(zContext, "Connection");
		// Page is the connection-failed page, and both the Ok button and the Loading sign sit
		// under it.
		GameObject lFailed = Node(lVisualObject, "Page");
		GenericEventButton lOk = Add<GenericEventButton>(lFailed, "Ok");
		SharePopupVisual lVisual = lVisualObject.AddComponent<SharePopupVisual>()
			.Set("connectionFailedPage", lFailed)
			.Set("connectionFailedPageLabel", Label(lFailed, "Text"))
			.Set("okButton", lOk.gameObject)
			.Set("loadingSign", Node(lFailed, "Loading"));
		// Ok closes the failure page.
		lOk.OnClicked.AddListener(lVisual.CloseConnectionFailedPage);

		// The Facebook button gets only the connection visual. The Twitter buttons below refer
		// back to it through fbButton.
		FacebookButton lFacebook = Add<FacebookButton>(zContext, "Facebook").Set("sharePopupVisual", lVisual);
		GameObject lTweeted = Node(zContext, "Tweeted");
		GameObject lTweetLabel = Label(zContext, "TweetLabel").gameObject;
		TwitterButton lLogout = Add<TwitterButton>(zContext, "TwitterLogout");
		// The array is built after lLogout, so Twitter is made as the later sibling. Both buttons
		// get identical settings except logout, which is true for lLogout alone. Each of them
		// points logoutButton at lLogout's object.
		foreach (TwitterButton lTwitter in new TwitterButton[] { Add<TwitterButton>(zContext, "Twitter"), lLogout })
		{
			lTwitter.Set("logout", lTwitter == lLogout)
				.Set("shareMessage", lMessage)
				.Set("successfulShareOverlay", lTweeted)
				.Set("tweetLabel", lTweetLabel)
				.Set("logoutButton", lLogout.gameObject)
				.Set("sharePopupVisual", lVisual)
				.Set("fbButton", lFacebook);
		}
	}
}
