using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using static SceneKit;

/// <summary>
/// The start: does what the engine and the editor's scenes and prefabs would do. Creates the boot
/// objects, registers the boot profile, the three scenes and the asset-list prefabs and clips, then lets a
/// caller (the console program or a test) run frames, press keys, click objects by path, move
/// sliders and drag or pinch with fingers on the screen.
/// </summary>
public static class GameHost
{
	private static readonly List<GameObject> roots = new List<GameObject>();

	/// <summary>
	/// The folder holding Game.slnx.
	/// </summary>
	public static string RepoRoot { get; private set; }

	public static bool QuitRequested
	{
		get { return EngineLoop.QuitRequested; }
	}

	//--------------------------------------------------
	// START
	//--------------------------------------------------

	/// <summary>
	/// Starts afresh: every earlier object is gone, the boot objects are created and wake as a
	/// loaded scene's would. Nothing runs until the first frame.
	/// </summary>
	public static void Start(HostOptions zOptions)
	{
		EngineLoop.Reset();
		roots.Clear();

		RepoRoot = FindRepoRoot();
		Application.dataPath = Path.Combine(RepoRoot, "Assets");
		string lSaveFolder = zOptions.SaveFolder ?? HostOptions.DefaultSaveFolder;
		Directory.CreateDirectory(lSaveFolder);
		Application.persistentDataPath = Path.GetFullPath(lSaveFolder);

		using (EngineLoop.Build())
		{
			RegisterBootProfile(zOptions);
			AssetPrefabs.Register();
			GameScene.Register();
			FrontendScene.Register();
			OverlayScene.Register();
			CreateBootObjects();
		}
	}

	/// <summary>
	/// Runs frames until the boot has switched to the game or the frontend (or zMaxFrames ran).
	/// </summary>
	public static void Boot(int zMaxFrames = 100)
	{
		RunUntil(() => IsOn("Overlord/2Game") || IsOn("Overlord/1Frontend"), zMaxFrames);
	}

	//--------------------------------------------------
	// DRIVING
	//--------------------------------------------------

	/// <summary>
	/// Stops early once the game asked to quit.
	/// </summary>
	public static void RunFrames(int zCount)
	{
		EngineLoop.RunFrames(zCount);
	}

	/// <summary>
	/// Runs frames until zCondition holds; false if it never did within zMaxFrames.
	/// </summary>
	public static bool RunUntil(Func<bool> zCondition, int zMaxFrames)
	{
		for (int i = 0; i < zMaxFrames; ++i)
		{
			if (zCondition())
			{
				return true;
			}
			if (EngineLoop.QuitRequested)
			{
				return false;
			}
			EngineLoop.RunFrame();
		}
		return zCondition();
	}

	/// <summary>
	/// The key is down during one frame, which this runs.
	/// </summary>
	public static void Key(KeyCode zKey)
	{
		Input.SetKeyDown(zKey);
		EngineLoop.RunFrame();
	}

	/// <summary>
	/// NGUI's press, release and click on the object at zPath (see Find), which must be shown
	/// (active in the hierarchy) and, if it has a collider, have it enabled. Runs no frame.
	/// </summary>
	public static void Click(string zPath)
	{
		UICamera.Click(Reachable(zPath));
	}

	/// <summary>
	/// The slider at zPath (reachable as for Click) set to zValue, as a drag on it would: its
	/// onChange runs. Runs no frame.
	/// </summary>
	public static void Slide(string zPath, float zValue)
	{
		UISlider lSlider = Reachable(zPath).GetComponent<UISlider>();
		if (lSlider == null)
		{
			throw new ArgumentException("no slider at " + zPath);
		}
		lSlider.value = zValue;
	}

	/// <summary>
	/// A finger pressed at screen point zFrom, moved evenly to zTo over zFrames frames and lifted
	/// there, then one frame.
	/// </summary>
	public static void Drag(Vector3 zFrom, Vector3 zTo, int zFrames)
	{
		MoveFingers(new Vector3[] { zFrom }, new Vector3[] { zTo }, zFrames);
	}

	/// <summary>
	/// Two fingers pressed side by side about screen point zCentre, zFrom apart, moved evenly to
	/// zTo apart over zFrames frames and lifted, then one frame.
	/// </summary>
	public static void Pinch(Vector3 zCentre, float zFrom, float zTo, int zFrames)
	{
		Vector3 lFrom = new Vector3(zFrom / 2f, 0f, 0f);
		Vector3 lTo = new Vector3(zTo / 2f, 0f, 0f);
		MoveFingers(new Vector3[] { zCentre - lFrom, zCentre + lFrom }, new Vector3[] { zCentre - lTo, zCentre + lTo }, zFrames);
	}

	/// <summary>
	/// One or two fingers down at zFrom together; each presses (NGUI's OnPress) what NGUI's
	/// raycast finds under it, the fingers move evenly to zTo over zFrames frames, are lifted,
	/// and what they pressed is released.
	/// </summary>
	private static void MoveFingers(Vector3[] zFrom, Vector3[] zTo, int zFrames)
	{
		SetFingers(zFrom, true);
		List<GameObject> lPressed = new List<GameObject>();
		foreach (Vector3 lPoint in zFrom)
		{
			if (UICamera.Raycast(lPoint))
			{
				lPressed.Add(UICamera.hoveredObject);
				UICamera.Press(UICamera.hoveredObject, true);
			}
		}
		for (int i = 1; i <= zFrames; ++i)
		{
			Vector3[] lAt = new Vector3[zFrom.Length];
			for (int lFinger = 0; lFinger < zFrom.Length; ++lFinger)
			{
				lAt[lFinger] = Vector3.Lerp(zFrom[lFinger], zTo[lFinger], (float)i / zFrames);
			}
			SetFingers(lAt, true);
			RunFrames(1);
		}
		SetFingers(zTo, false);
		foreach (GameObject lTarget in lPressed)
		{
			UICamera.Press(lTarget, false);
		}
		RunFrames(1);
	}

	private static void SetFingers(Vector3[] zPoints, bool zDown)
	{
		Input.SetMouse(zPoints[0], zDown);
		Input.SetSecondTouch(zDown && zPoints.Length > 1 ? zPoints[1] : (Vector3?)null);
	}

	/// <summary>
	/// The object at zPath, if NGUI could hit it: shown, and its collider, if any, enabled.
	/// </summary>
	private static GameObject Reachable(string zPath)
	{
		GameObject lTarget = Find(zPath);
		if (lTarget == null)
		{
			throw new ArgumentException("nothing at " + zPath);
		}
		// As NGUI, which only hits what is shown, through an enabled collider.
		if (!lTarget.activeInHierarchy)
		{
			throw new ArgumentException("not shown: " + zPath);
		}
		if (!ColliderEnabled(lTarget))
		{
			throw new ArgumentException("collider disabled: " + zPath);
		}
		return lTarget;
	}

	/// <summary>
	/// Whether zObject's collider, if it has one, is enabled: NGUI's raycast misses a disabled one.
	/// </summary>
	private static bool ColliderEnabled(GameObject zObject)
	{
		Collider lCollider = zObject.GetComponent<Collider>();
		return lCollider == null || lCollider.enabled;
	}

	//--------------------------------------------------
	// LOOKING
	//--------------------------------------------------

	/// <summary>
	/// The object at a hierarchy path such as "Overlord/2Game/Hud/Pause", inactive ones included.
	/// A segment "Name" takes the first child so named that is active (else the first so named);
	/// "Name[i]" takes the i-th (from 0) of all the children so named. Null if none.
	/// </summary>
	public static GameObject Find(string zPath)
	{
		string[] lSegments = zPath.Split('/');
		GameObject lCurrent = Pick(roots, lSegments[0]);
		for (int i = 1; i < lSegments.Length && lCurrent != null; ++i)
		{
			lCurrent = Pick(Children(lCurrent), lSegments[i]);
		}
		return lCurrent;
	}

	public static T Get<T>(string zPath) where T : Component
	{
		GameObject lObject = Find(zPath);
		return lObject == null ? null : lObject.GetComponent<T>();
	}

	public static bool IsOn(string zPath)
	{
		GameObject lObject = Find(zPath);
		return lObject != null && lObject.activeInHierarchy;
	}

	/// <summary>
	/// The path Find takes to reach zObject.
	/// </summary>
	public static string PathOf(GameObject zObject)
	{
		Transform lParent = zObject.transform.parent;
		List<GameObject> lSiblings = lParent == null ? roots : Children(lParent.gameObject);
		string lSegment = zObject.name;
		int lIndex = 0;
		int lCount = 0;
		foreach (GameObject lSibling in lSiblings)
		{
			if (lSibling.name == zObject.name)
			{
				if (lSibling == zObject)
				{
					lIndex = lCount;
				}
				++lCount;
			}
		}
		if (lCount > 1)
		{
			lSegment += "[" + lIndex + "]";
		}
		return lParent == null ? lSegment : PathOf(lParent.gameObject) + "/" + lSegment;
	}

	/// <summary>
	/// The active hierarchy, one object a line, indented; with a '*' on what reacts to a click,
	/// each local position not zero and scale not one, each label's text, each sprite's name
	/// and each playing sound source's clip.
	/// </summary>
	public static string Print()
	{
		StringBuilder lText = new StringBuilder();
		foreach (GameObject lRoot in roots)
		{
			Print(lRoot, 0, lText);
		}
		return lText.ToString();
	}

	private static void Print(GameObject zObject, int zDepth, StringBuilder zText)
	{
		if (zObject == null || !zObject.activeSelf)
		{
			return;
		}

		zText.Append(' ', zDepth * 2).Append(zObject.name);
		if ((zObject.GetComponent<MenuButton>() != null || zObject.GetComponent<WorldEntity>() != null || zObject.GetComponent<SpeedButton>() != null) && ColliderEnabled(zObject))
		{
			zText.Append(" *");
		}
		Transform lTransform = zObject.transform;
		if (lTransform.localPosition != Vector3.zero)
		{
			zText.Append(" at ").Append(lTransform.localPosition);
		}
		if (lTransform.localScale != Vector3.one)
		{
			zText.Append(" scale ").Append(lTransform.localScale);
		}
		UILabel lLabel = zObject.GetComponent<UILabel>();
		if (lLabel != null && !string.IsNullOrEmpty(lLabel.text))
		{
			zText.Append(" \"").Append(lLabel.text.Replace("\n", "\\n")).Append('"');
		}
		UISprite lSprite = zObject.GetComponent<UISprite>();
		if (lSprite != null && !string.IsNullOrEmpty(lSprite.spriteName))
		{
			zText.Append(" [").Append(lSprite.spriteName).Append(']');
		}
		foreach (AudioSource lSource in zObject.GetComponents<AudioSource>())
		{
			if (lSource.isPlaying)
			{
				zText.Append(" (plays ").Append(lSource.clip.name).Append(" at ").Append(lSource.volume).Append(lSource.mute ? ", muted)" : ")");
			}
		}
		zText.Append('\n');

		foreach (GameObject lChild in Children(zObject))
		{
			Print(lChild, zDepth + 1, zText);
		}
	}

	private static GameObject Pick(List<GameObject> zCandidates, string zSegment)
	{
		int lOpen = zSegment.LastIndexOf('[');
		int lIndex;
		if (lOpen > 0 && zSegment.EndsWith("]") && int.TryParse(zSegment.Substring(lOpen + 1, zSegment.Length - lOpen - 2), out lIndex))
		{
			string lName = zSegment.Substring(0, lOpen);
			foreach (GameObject lCandidate in zCandidates)
			{
				if (lCandidate != null && lCandidate.name == lName && lIndex-- == 0)
				{
					return lCandidate;
				}
			}
			return null;
		}

		// Without an index: the first one shown, else the first one.
		GameObject lFirst = null;
		foreach (GameObject lCandidate in zCandidates)
		{
			if (lCandidate != null && lCandidate.name == zSegment)
			{
				if (lCandidate.activeSelf)
				{
					return lCandidate;
				}
				if (lFirst == null)
				{
					lFirst = lCandidate;
				}
			}
		}
		return lFirst;
	}

	/// <summary>
	/// The direct children, in order, inactive ones included.
	/// </summary>
	private static List<GameObject> Children(GameObject zParent)
	{
		List<GameObject> lChildren = new List<GameObject>();
		Transform lParent = zParent.transform;
		foreach (Transform lTransform in zParent.GetComponentsInChildren<Transform>(true))
		{
			if (lTransform.parent == lParent)
			{
				lChildren.Add(lTransform.gameObject);
			}
		}
		return lChildren;
	}

	//--------------------------------------------------
	// BOOT PROFILE AND BOOT OBJECTS
	//--------------------------------------------------

	/// <summary>
	/// The GAME target on the given level (the code's default 0), or the FRONTEND target; the
	/// frontend opens on the map either way; with the flags the options set.
	/// </summary>
	private static void RegisterBootProfile(HostOptions zOptions)
	{
		GameSetup lGameSetup = new GameSetup();
		lGameSetup.LevelId = zOptions.Level ?? 0;
		FrontendSetup lFrontendSetup = new FrontendSetup();
		lFrontendSetup.InitialTopLevelPage = eMenuPageIdentity.MAP_SCREEN;

		BootProfile lProfile = Add<BootProfile>(null, "DefaultBoot")
			.Set("bootTarget", zOptions.Frontend ? BootProfile.eBootTarget.FRONTEND : BootProfile.eBootTarget.GAME)
			.Set("gameSetup", lGameSetup)
			.Set("frontendSetup", lFrontendSetup);
		foreach (string lFlag in zOptions.Flags)
		{
			lProfile.Set(lFlag, true);
		}
		Prefab("BootProfile/DefaultBoot", lProfile.gameObject);
	}

	/// <summary>
	/// In wake order: the data first, then the player's systems (PlayerDataContainer and the
	/// achievements before AnalyticsLogic, whose Start reads both), the Overlord last.
	/// </summary>
	private static void CreateBootObjects()
	{
		DataLibrary lData = Root<DataLibrary>("DataLibrary");
		foreach (KeyValuePair<string, string> lList in AssetLists.Data)
		{
			lData.Set(lList.Key, AssetLists.Load(lList.Value));
		}

		AssetLibrary lAssets = Root<AssetLibrary>("AssetLibrary");
		foreach (KeyValuePair<string, string> lList in AssetLists.Assets)
		{
			lAssets.Set(lList.Key, AssetLists.Load(lList.Value));
		}

		LocalisationData lLocalisation = ScriptableObject.CreateInstance<LocalisationData>();
		lLocalisation.languages = new Language[] { LoadLanguage(Languages.EnglishUK) };
		LocalisationManager lLocaliser = Root<LocalisationManager>("Localisation");
		lLocaliser.localisationData = lLocalisation;
		lLocaliser.allowedLanguages.Add(Languages.EnglishUK);

		SoundManager lSound = Root<SoundManager>("SoundManager");
		lSound.Set("backgroundSource", lSound.gameObject.AddComponent<AudioSource>())
			.Set("backgroundClipNames", new List<string>())
			.Set("backgroundClips", new List<AudioClip>())
			.Set("firewallFadeSpeed", 1f)
			.Set("backgroundFadeSpeed", 1f)
			.Set("fadeSpeed", 1f);

		Root<PlayerGameStats>("PlayerGameStats");
		Root<AchievementManager>("AchievementManager");
		Root<PlayerOptions>("PlayerOptions");

		ScrollHintPopup lScrollHint = Root<ScrollHintPopup>("ScrollHintPopup");
		lScrollHint.Set("hintTime", 5f)
			.Set("waitTime", 30f)
			.Set("transitionTime", 0.5f)
			.Set("startPos", new Vector3(0f, -900f, 0f))
			.Set("endPos", new Vector3(0f, -600f, 0f))
			.Set("curve", Curve())
			.Set("dismissButton", Add<ScrollHintPopupDismissButton>(lScrollHint.gameObject, "Dismiss"));
		LocalisedLabel(lScrollHint.gameObject, "Text", "SCROLL_HINT");
		// Placed out of view, where it slides in from.
		lScrollHint.transform.localPosition = new Vector3(0f, -900f, 0f);

		Root<PlayerDataContainer>("PlayerDataContainer");
		Root<AchievementPopupManager>("AchievementPopupManager");
		Root<AnalyticsLogic>("AnalyticsLogic").Set("system", eAnalyticsSystem.DEBUG_LOG);
		Root<TwitterShare>("TwitterShare");
		Root<UnlockAllMap>("UnlockAllMap").Set("cheatLevels", LevelIds()).Set("cheatResult", eLevelResult.ONE_STAR);
		Root<UnlockAllHandbook>("UnlockAllHandbook");
		Root<FacebookShare>("FacebookShare");

		GameObject lPanel = Node(null, "GamePanel");
		roots.Add(lPanel);
		lPanel.AddComponent<UIPanel>();
		lPanel.AddComponent<GamePanel>();

		// The scenes' roots are put under the SceneLoader's object: "Overlord/2Game", ...
		GameObject lOverlord = Node(null, "Overlord");
		roots.Add(lOverlord);
		lOverlord.AddComponent<SceneLoader>();
		lOverlord.AddComponent<Overlord>();

		// What the boot scene shows until the app is initialised.
		Root<InitialSceneTemporaryObject>("Loading");
	}

	/// <summary>
	/// zLanguage's rows of the language table (Resources/Localisation/localisationData: key,
	/// language and text a line, tab-separated, the text CSV-quoted where it needs to be).
	/// </summary>
	private static Language LoadLanguage(Languages zLanguage)
	{
		List<string> lKeys = new List<string>();
		List<string> lTranslations = new List<string>();
		foreach (string lLine in Resources.Load<TextAsset>("Localisation/localisationData").text.Split('\n'))
		{
			if (lLine.Trim().Length == 0)
			{
				continue;
			}
			string lKey, lLanguage, lText;
			ImportCSVHelper.BreakThreePieceLine(lLine, out lKey, out lLanguage, out lText);
			if (lLanguage == zLanguage.ToString())
			{
				lKeys.Add(lKey);
				lTranslations.Add(ImportCSVHelper.StripCSVString(lText));
			}
		}
		Language lResult = new Language();
		lResult.language = zLanguage;
		lResult.keys = lKeys.ToArray();
		lResult.translations = lTranslations.ToArray();
		return lResult;
	}

	/// <summary>
	/// The ids of the levels that the level list holds (its keys end in the id).
	/// </summary>
	private static List<int> LevelIds()
	{
		List<int> lIds = new List<int>();
		foreach (string lKey in new AssetList(AssetLists.Load(AssetLists.Data["levelDataAssetListFile"])).Keys)
		{
			lIds.Add(int.Parse(lKey.Substring(lKey.LastIndexOf('_') + 1)));
		}
		return lIds;
	}

	private static T Root<T>(string zName) where T : Component
	{
		T lComponent = Add<T>(null, zName);
		roots.Add(lComponent.gameObject);
		return lComponent;
	}

	/// <summary>
	/// The folder holding Game.slnx, above the working folder or the program's.
	/// </summary>
	public static string FindRepoRoot()
	{
		foreach (string lStart in new string[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
		{
			for (DirectoryInfo lFolder = new DirectoryInfo(lStart); lFolder != null; lFolder = lFolder.Parent)
			{
				if (File.Exists(Path.Combine(lFolder.FullName, "Game.slnx")))
				{
					return lFolder.FullName;
				}
			}
		}
		throw new DirectoryNotFoundException("no folder holding Game.slnx above " + Directory.GetCurrentDirectory() + " or " + AppContext.BaseDirectory);
	}
}
