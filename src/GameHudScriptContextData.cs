/*
 * Data for one scripted HUD request; each context reads only its own fields, such as character,
 * side and spriteName for a conversation.
 */
using UnityEngine;

public class GameHudScriptContextData {
	public eGameHudScriptContextType context;

	public string text;

	public eDialogueCharacter character;
	public eDialogPortraitSide side;
	public string spriteName;

	public eScriptedHudOverlayState infoOverlayState;
	public string infoOverlayName;

	public bool showFinger;
	public ePositionType positionType;
	/// <summary>
	/// Defaults to a point far off screen, the same as the hint context's finger position.
	/// </summary>
	public Vector2 pos = new Vector2(-10000.0f, -10000.0f);

	public enum ePositionType {
		NGUI,
		IN_WORLD
	}
}
