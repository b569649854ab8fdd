using System;
using System.Xml.Serialization;


/// <summary>
/// Base for level script steps that the GameScriptExecutor runs and then polls until they are
/// satisfied.
/// </summary>
[Serializable]
public abstract class LevelScriptCommand
{
	#region Public interface

	/// <summary>
	/// Defaults to not pausing; subclasses override this to pause the game.
	/// </summary>
	public virtual bool PauseGameDuring { get { return false; } }

	public abstract void PerformExecutionHandshake( GameScriptExecutor zGameScriptExecutor );
	public abstract bool PerformSatisfactionHandshake( GameScriptExecutor zGameScriptExecutor );

	#endregion

	#region Private members
	#endregion
}
