/// <summary>
/// Level editor progress: levels not loaded, choosing a level, editing it.
/// </summary>
public enum eLevelEditorState {
	LEVELS_NOT_LOADED,
	CHOOSING_LEVEL,
	EDITING_LEVEL
}
