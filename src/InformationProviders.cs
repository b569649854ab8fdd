/*
 * Small query interfaces the game reads state through: interaction permission checks with optional
 * extra data, path virtualisation lookups, a nullable portal type for a path, score totals,
 * whether a HUD conversation is running, and the current selection.
 */
using System.Collections.Generic;

public interface IInteractionPermissionInformationProvider {
	/// <summary>
	/// zConversation defaults to false; a C# default is compiled into each call site, so callers
	/// must be rebuilt if it changes.
	/// </summary>
	bool IsInteractionAllowed( eInteractionType zInteractionType, Dictionary<string, object> zExtraInformation, bool zConversation = false );
	bool IsBaseInteractionAllowed( eInteractionType zInteractionType, Dictionary<string, object> zExtraInformation );
	string Output();
}

public interface ILevelVirtualisationDataProvider {
	bool PathSupportsVirtualisation( string zPathId );
	int GetVirtualisedPathHubIndex( string zPathId );
	/// <summary>
	/// All three results come back through out parameters, so an implementation must assign each of
	/// them on every path.
	/// </summary>
	void GetVirtualisedPathData( string zVirtualPathId, out string zCentralPathId, out float zCentralPathProgress, out string zConcealedThreatPathId );
}

public interface IPortalPathInformationProvider {
	ePortalType? GetPortalTypeForPath( string zPathId );
}

public interface IScoreInformationProvider {
	float Currency { get; }
	float HubInfection { get; }
	int Productivity { get; }
	int Security { get; }
}

public interface IScriptHudInformationProvider {
	bool IsInConversation();
}

/// <summary>
/// Information source identifying a target, used to store any relevant information about a selectable entity.
/// </summary>
public interface ISelectionInfo {
	bool SelectionIsValid { get; }

	int SelectedEntityUid { get; }
}
