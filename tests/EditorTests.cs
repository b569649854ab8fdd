using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class EditorTests
{
	[Fact]
	public void AnEditedLevelIsSavedUnderResourcesAndTheLoaderReadsItBack()
	{
		string lProject = Path.Combine(Path.GetTempPath(), "td-editor-" + Guid.NewGuid().ToString("N"));
		string lAssets = Path.Combine(lProject, "Assets");
		try
		{
			GameHost.Start(new HostOptions { SaveFolder = Path.Combine(lProject, "save") });
			foreach (string lFile in Directory.GetFiles(Path.Combine(GameHost.RepoRoot, "Assets"), "*", SearchOption.AllDirectories))
			{
				string lCopy = lAssets + lFile.Substring(Application.dataPath.Length);
				Directory.CreateDirectory(Path.GetDirectoryName(lCopy));
				File.Copy(lFile, lCopy);
			}
			Application.dataPath = lAssets;

			GameObject lObject = new GameObject("LevelEditor");
			lObject.AddComponent<LevelEditorObjectVisualisationManager>();
			LevelEditor lEditor = lObject.AddComponent<LevelEditor>();
			lEditor.levelDataAssetList = Resources.Load<TextAsset>("AssetLists/levelData");
			lEditor.LoadLevels();
			Assert.Equal(eLevelEditorState.CHOOSING_LEVEL, lEditor.CurrentState);
			Assert.Equal(new[] { 0, 1, 2, 3, 4 }, lEditor.GetLoadedLevels().Select(l => l.Id));

			lEditor.StartEditingLevel(lEditor.GetLoadedLevels()[1]);
			lEditor.AddSocket();
			Assert.Equal("Assets/Resources/Data/Levels/levelData_01.xml", lEditor.SaveLevel());

			LevelData lSaved = new LevelDataLoader(lEditor.levelDataAssetList).GetAsset("levelData_01");
			Assert.Equal(new[] { 0, 1, 2, 3 }, lSaved.Sockets.Select(s => s.Id));
			Assert.Equal(eTowerSocketType.INNER_NETWORK, lSaved.Sockets[3].Type);
			Assert.Equal(new Vector2(-100f, 0f), (Vector2)lSaved.Sockets[3]);
			Assert.Equal(lEditor.GetLoadedLevels()[1].Paths.Length, lSaved.Paths.Length);
		}
		finally
		{
			EngineLoop.Reset();
			Directory.Delete(lProject, true);
		}
	}

	[Fact]
	public void TheDialogueExporterListsEachLevelScriptsDialogueTabSeparated()
	{
		using (new Play(zLevel: 1))
		{
			DialogueExporter lExporter = new GameObject("Exporter").AddComponent<DialogueExporter>();
			lExporter.levelScriptAssetList = Resources.Load<TextAsset>("AssetLists/levelScript");
			lExporter.ProcessScripts();
			Assert.Contains("\n\n\nlevelScript_01\nCharacter\tDialogue\tComment/Suggestion"
				+ "\nOFFICE\tUsers come in through the user portal. Not all of them are clean.\t\n\n\nlevelScript_02", lExporter.outputString);
			Assert.StartsWith("\n\n\nlevelScript_00\nCharacter\tDialogue\tComment/Suggestion\nCALRANEX_TO_PLAYER\tWelcome aboard.", lExporter.outputString);
		}
	}
}
