/*
 * Hint overlay that shows a text and an optional pointing finger. Activate sets the text, the
 * finger's visibility and its target. While SHOWING, the finger is placed again every frame: at
 * NGUI coordinates as given, or at a world position converted through WorldCoordinateSystem, which
 * must be set before an IN_WORLD hint is shown. Pausing toggles the finger's bobbing.
 */
using UnityEngine;

public class GameHudHintContext : GameHudScriptContext {
	public IWorldCoordinateSystem WorldCoordinateSystem { private get; set; }

	private UILabel hintText;
	private GameHudHintFinger finger;

	//the point the finger is directed towards. If showing is false, ignore its position, since its
		//probably off screen somewhere
	private Vector2 fingerPos = new Vector2(-10000.0f, -10000.0f);

	private GameHudScriptContextData.ePositionType fingerPosType;

	private SineBob sineBob;
	
	/// <summary>
	/// Set in Awake; Pause checks it so sineBob is not used before the children have been found.
	/// </summary>
	private bool awake;
	
	private void Awake() {
		finger = GetComponentInChildren<GameHudHintFinger>(); 
		hintText = GetComponentInChildren<UILabel>();
		// Passing true also finds the bob on an inactive finger.
		sineBob = finger.GetComponentInChildren<SineBob>(true);
		awake = true;		
	}

	private void Update() {
		if(State == eGameHudScriptContextState.SHOWING) RefreshFingerPosition();
	}
	
	public override void Activate(GameHudScriptContextData zData) {
		base.Activate(zData);
		
		hintText.text = zData.text;

		if(!zData.showFinger) SwitchOffFinger();
		else SwitchOnFinger();

		SetFingerPosition(zData.positionType, zData.pos);

		sineBob.enabled = true;
	}
	
	public override void Deactivate() {
		base.Deactivate();
	}
	
	public override void Pause(eGamePauseEventType zPauseType) {
		base.Pause(zPauseType);
		
		// This toggles instead of reading the pause type, so each pause and each unpause flips the
		// bob.
		if(awake)
			sineBob.enabled = !sineBob.enabled;
	}
	
	/// <summary>
	/// Replaces only the target; the position type from the last Activate still decides how the
	/// target is converted.
	/// </summary>
	public override void RefreshPosition(Vector2 zPos) {
		fingerPos = zPos;
		RefreshFingerPosition();
	}
	
	private void SetFingerPosition(GameHudScriptContextData.ePositionType zFingerPosType, Vector2 zPos) {
		fingerPosType = zFingerPosType; 
		fingerPos = zPos; 
		
		RefreshFingerPosition();
	}
	
	
	private void SwitchOnFinger() {
		finger.gameObject.SetActive(true);
	}
	
	private void SwitchOffFinger() {
		finger.gameObject.SetActive(false);
	}
	
	private void RefreshFingerPosition() {
		if(finger != null) {
			switch(fingerPosType) {
				case GameHudScriptContextData.ePositionType.NGUI:
					finger.SetTargetPos(fingerPos);
					break;
				case GameHudScriptContextData.ePositionType.IN_WORLD:
					Vector2 unitV2Pos = WorldCoordinateSystem.InWorldToNgui(fingerPos);
					finger.SetTargetPos(unitV2Pos);
					break;
				default:
					Debug.LogError("unrecognised pos type "+fingerPosType);
					break;
			}
		}
	}
}
