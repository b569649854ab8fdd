using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds a tab-separated dump of every level script's dialogue into outputString, for pasting into
/// a spreadsheet.
/// </summary>
public class DialogueExporter : MonoBehaviour
{
	#region variables

	// resources list of all the dialogue scripts
	public TextAsset levelScriptAssetList;

	// output string that we'll use for copy and paste
	public string outputString = string.Empty;

	#endregion


	// PROPERTIES
	#region properties

	private LevelEditorObjectVisualisationManager ObjectVisualisationManager
	{
		// Looked up with GetComponent on every access.
		get{ return GetComponent<LevelEditorObjectVisualisationManager>(); }
	}

	#endregion


	// FUNCTIONS
	#region functions

	// process all the scripts
	public void ProcessScripts()
	{
		// null check
		if( levelScriptAssetList == null ) return;

		// load scripts
		LevelScriptLoader levelScriptLoader = PerformLevelScriptDataLoad();
		// If loading fails, the error is logged and outputString keeps its previous contents.
		if( levelScriptLoader != null ) BuildDialogueOutput( levelScriptLoader );
	}

	// load all scripts
	private LevelScriptLoader PerformLevelScriptDataLoad()
	{
		LevelScriptLoader levelScriptLoader;
		
		try
		{
			// Exceptions from the loader constructor are caught and logged here.
			levelScriptLoader = new LevelScriptLoader( levelScriptAssetList );
		}
		catch( System.Exception e )
		{
			Debug.LogError( e.Message );
			levelScriptLoader = null;
		}
		
		return levelScriptLoader;
	}

	// build the output string from the dialogue in all scripts
	private void BuildDialogueOutput( LevelScriptLoader zScriptLoader )
	{
		// clear the output string
		outputString = string.Empty;

		foreach( string levelScriptKey in zScriptLoader.GetAssetKeys() )
		{
			LevelScript levelScript = zScriptLoader.GetAsset( levelScriptKey );
			List<DialogueScriptCommand> dialogueList = new List<DialogueScriptCommand>();

			// pull out and store all dialogue script commands
			foreach( LevelScriptCommand command in levelScript.Commands )
			{
				// Non-dialogue commands are skipped. A script with no dialogue still gets its key
				// and header rows.
				if( command is DialogueScriptCommand )
				{
					dialogueList.Add( command as DialogueScriptCommand );
				}
			}

			// Each script block is two blank lines, the key, a header row, then one row per
			// dialogue line with an empty comment cell.
			Line();
			Line();
			Line( levelScriptKey );
			Line( "Character" );
			Comma( "Dialogue" );
			Comma( "Comment/Suggestion" );

			// turn commands into lines that we can copy and paste into google docs
			foreach( DialogueScriptCommand command in dialogueList )
			{
				Line( command.Character.ToString() );
				// NGUI symbols are stripped so the cells hold plain text.
				Comma( NGUIText.StripSymbols( command.Text ) );
				Comma();
			}
		}
	}

	/// <summary>
	/// Line starts a new row, and null input adds nothing. For example, Line("A"), Comma("B"),
	/// Comma() appends "\nA\tB\t".
	/// </summary>
	private void Line( string input = "" )
	{
		if( input != null ) outputString = outputString + "\n" + input;
	}

	private void Comma( string input = "" )
	{
		outputString = outputString + "\t" + input;
	}

	#endregion
}
