using System;
using System.IO;
using UnityEngine;

/// <summary>
/// "--editor-example LEVEL DIR": does the Unity editor's part for the editor tools, which the editor
/// created in a scene and called from an inspector. DIR gets a copy of the repository's Assets and
/// stands as Application.dataPath, so the tools read and write there and the repository's data never
/// changes. The LevelEditor edits level LEVEL once in each kind it offers, saves it, and the game's
/// loader reads it back; the DialogueExporter prints its table of all level scripts.
/// </summary>
public static class EditorExample
{
	/// <summary>
	/// An engine with no objects, and Application.dataPath at zFolder (made if missing) holding a
	/// copy of the repository's Assets (an earlier copy is overwritten).
	/// </summary>
	public static void Start(string zFolder)
	{
		EngineLoop.Reset();
		string lAssets = Path.Combine(GameHost.FindRepoRoot(), "Assets");
		string lFolder = Path.GetFullPath(zFolder);
		foreach (string lFile in Directory.GetFiles(lAssets, "*", SearchOption.AllDirectories))
		{
			string lCopy = Path.Combine(lFolder, Path.GetRelativePath(lAssets, lFile));
			Directory.CreateDirectory(Path.GetDirectoryName(lCopy));
			File.Copy(lFile, lCopy, true);
		}
		Application.dataPath = lFolder;
	}

	/// <summary>
	/// As a scene would hold it: its visualisation manager comes with it (RequireComponent).
	/// </summary>
	public static LevelEditor CreateLevelEditor()
	{
		LevelEditor lEditor = new GameObject("LevelEditor").AddComponent<LevelEditor>();
		lEditor.levelDataAssetList = AssetLists.Load(AssetLists.Data["levelDataAssetListFile"]);
		return lEditor;
	}

	public static DialogueExporter CreateDialogueExporter()
	{
		DialogueExporter lExporter = new GameObject("DialogueExporter").AddComponent<DialogueExporter>();
		lExporter.levelScriptAssetList = AssetLists.Load(AssetLists.Data["levelScriptAssetListFile"]);
		return lExporter;
	}

	/// <summary>
	/// On level zLevel: a node added after the first path's first node and moved, a socket and a hub
	/// added and their types cycled, and the first portal the level has flipped (a user portal added
	/// first if it has none).
	/// </summary>
	public static void Run(int zLevel, string zFolder)
	{
		Start(zFolder);
		LevelEditor lEditor = CreateLevelEditor();
		lEditor.LoadLevels();
		LevelData lLevel = lEditor.GetLoadedLevels().Find(l => l.Id == zLevel);
		if (lLevel == null)
		{
			throw new ArgumentException("no level " + zLevel + " in AssetLists/levelData");
		}
		lEditor.StartEditingLevel(lLevel);

		EditableLevelData lEdited = lEditor.LevelBeingEdited;
		LevelPath lPath = lEdited.Paths[0];
		Vector2 lMiddle = ((Vector2)lPath.Nodes[0] + lPath.Nodes[1]) / 2f;
		lEditor.AddPathNodeAfter(lPath.Id, 0, lMiddle);
		lEditor.MovePathNode(lPath.Id, 1, lMiddle + new Vector2(0f, 50f));
		lEditor.AddSocket();
		lEditor.CycleSocketType(lEdited.Sockets[lEdited.Sockets.Length - 1]);
		lEditor.AddHub();
		lEditor.CycleHubType(lEdited.Hubs[lEdited.Hubs.Length - 1]);
		ePortalType lPortal = Array.Find((ePortalType[])Enum.GetValues(typeof(ePortalType)), t => lLevel.Portals.GetPortal(t) != null);
		if (lLevel.Portals.GetPortal(lPortal) == null)
		{
			lEditor.AddPortal(lPortal);
		}
		lEditor.FlipPortal(lPortal);

		Console.WriteLine("> saved " + lEditor.SaveLevel() + " (Assets is " + Application.dataPath + ")");
		LevelData lSaved = new LevelDataLoader(lEditor.levelDataAssetList).GetAsset(DataLibraryHelper.BuildLevelDataKey(zLevel));
		Console.WriteLine("> as loaded:     " + Summary(lLevel, lPath.Id, lPortal));
		Console.WriteLine("> as read back:  " + Summary(lSaved, lPath.Id, lPortal));

		DialogueExporter lExporter = CreateDialogueExporter();
		lExporter.ProcessScripts();
		Console.WriteLine("> the dialogue of all level scripts:" + lExporter.outputString);
	}

	private static string Summary(LevelData zLevel, string zPathId, ePortalType zPortal)
	{
		LevelTowerSocket lSocket = zLevel.Sockets[zLevel.Sockets.Length - 1];
		LevelHub lHub = zLevel.Hubs[zLevel.Hubs.Length - 1];
		LevelPortal lPortal = zLevel.Portals.GetPortal(zPortal);
		return "path " + zPathId + string.Concat(Array.ConvertAll(zLevel.GetPath(zPathId).Nodes, n => " " + (Vector2)n))
			+ "; " + zLevel.Sockets.Length + " sockets, the last " + lSocket.Type + " at " + (Vector2)lSocket
			+ "; " + zLevel.Hubs.Length + " hubs, the last " + lHub.HubType + " at " + (Vector2)lHub
			+ "; " + zPortal + " portal " + (lPortal == null ? "none" : "flipX " + lPortal.FlipX);
	}
}
