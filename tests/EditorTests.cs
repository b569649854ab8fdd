/*
 * Exercises the level editor and the dialogue exporter against a temporary copy of the assets. The
 * constructor prepares a fresh folder for each test through EditorExample.Start, and Dispose
 * resets the engine loop before deleting that folder. One test loads, edits, saves and reloads a
 * level; the other checks the tab-separated text the exporter builds.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test works in a copy of the Assets of its own, set up as the editor example does.
/// </summary>
public class EditorTests : IDisposable
{
	/// <summary>
	/// A new GUID per instance keeps each test's folder apart, and xUnit creates one instance for
	/// each test.
	/// </summary>
	private readonly string mFolder = Path.Combine(Path.GetTempPath(), "td-editor-" + Guid.NewGuid().ToString("N"));

	public EditorTests()
	{
		EditorExample.Start(mFolder);
	}

	public void Dispose()
	{
		EngineLoop.Reset();
		// The true argument deletes the folder with everything copied beneath it.
		Directory.Delete(mFolder, true);
	}

	[Fact]
	public void AnEditedLevelIsSavedUnderResourcesAndTheLoaderReadsItBack()
	{
		LevelEditor lEditor = EditorExample.CreateLevelEditor();
		lEditor.LoadLevels();
		Assert.Equal(eLevelEditorState.CHOOSING_LEVEL, lEditor.CurrentState);
		Assert.Equal(new[] { 0, 1, 2, 3, 4 }, lEditor.GetLoadedLevels().Select(l => l.Id));

		lEditor.StartEditingLevel(lEditor.GetLoadedLevels()[1]);
		lEditor.AddSocket();
		// The level with id 1 is saved under its two-digit name, levelData_01, in the Resources
		// data folder.
		Assert.Equal("Assets/Resources/Data/Levels/levelData_01.xml", lEditor.SaveLevel());

		LevelData lSaved = new LevelDataLoader(lEditor.levelDataAssetList).GetAsset("levelData_01");
		// The added socket takes the next id, 3, after the three existing ones, with type
		// INNER_NETWORK at (-100, 0). The reloaded level keeps as many paths as the edited one.
		Assert.Equal(new[] { 0, 1, 2, 3 }, lSaved.Sockets.Select(s => s.Id));
		Assert.Equal(eTowerSocketType.INNER_NETWORK, lSaved.Sockets[3].Type);
		Assert.Equal(new Vector2(-100f, 0f), (Vector2)lSaved.Sockets[3]);
		Assert.Equal(lEditor.GetLoadedLevels()[1].Paths.Length, lSaved.Paths.Length);
	}

	[Fact]
	public void TheDialogueExporterListsEachLevelScriptsDialogueTabSeparated()
	{
		DialogueExporter lExporter = EditorExample.CreateDialogueExporter();
		lExporter.ProcessScripts();
		Assert.Contains("\n\n\nlevelScript_01\nCharacter\tDialogue\tComment/Suggestion"
			+ "\nOFFICE\tUsers come in through the user portal. Not all of them are clean.\t\n\n\nlevelScript_02", lExporter.outputString);
		Assert.StartsWith("\n\n\nlevelScript_00\nCharacter\tDialogue\tComment/Suggestion\nCALRANEX_TO_PLAYER\tWelcome aboard.", lExporter.outputString);
	}
}
