/*
 * Base for script commands. Subclasses hand themselves to the executor both to run and to report
 * completion, and by default they do not pause the game.
 */
using System;
using System.Xml.Serialization;


[Serializable]
public abstract class FrontendScriptCommand
{
	#region Public interface

	public virtual bool PauseGameDuring { get { return false; } }

	public abstract void PerformExecutionHandshake( FrontendScriptExecutor zScriptExecutor );
	public abstract bool PerformSatisfactionHandshake( FrontendScriptExecutor zScriptExecutor );

	#endregion

	#region Private members
	#endregion
}
