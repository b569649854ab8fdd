/*
 * Scripted context that shows or hides named child overlays. Awake registers every
 * GameHudNamedContext child, inactive ones included, under its name, forwards each overlay's
 * finish to this context's finished event, and hides it. UpdateTime then ticks only the overlays
 * that are active.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameHudScriptInfoContext : GameHudScriptContext {
	private Dictionary<string, GameHudNamedContext> contexts = new Dictionary<string, GameHudNamedContext>();

	private void Awake() {
		GameHudNamedContext[] overlays = GetComponentsInChildren<GameHudNamedContext>(true);
		
		foreach(GameHudNamedContext overlay in overlays) {
			// Dictionary.Add throws if two overlays share a name.
			contexts.Add(overlay.Name, overlay);
			overlay.OnFinish.AddListener(Finish);

			overlay.Deactivate();
		}
	}

	public override void UpdateTime(float dt) {
		foreach(var kvp in contexts) {
			if(kvp.Value.Active) kvp.Value.UpdateTime(dt);
		}
	}

	public override void Activate(GameHudScriptContextData zData) {
		if(!gameObject.activeSelf) gameObject.SetActive(true);

		// An unknown name is logged, and the lookup below then throws KeyNotFoundException.
		if(!contexts.ContainsKey(zData.infoOverlayName)) Debug.LogError("The game hud context: >>"+zData.infoOverlayName+"<< does not exist as a context within the game hud", this);
		var context = contexts[zData.infoOverlayName];

		switch(zData.infoOverlayState)
		{
		case eScriptedHudOverlayState.VISIBLE:
			context.Activate();
			break;
		case eScriptedHudOverlayState.NOT_VISIBLE:
			context.Deactivate();
			break;
		}
		
		// State is left unchanged, unlike the base Activate, which enters SHOWING.
		Active = true;
	}

	public override void Deactivate() {
		Active = false;

		// Hides every overlay but leaves this game object active and State unchanged.
		foreach(var context in contexts.Values) {
			context.Deactivate();
		}
	}
}
