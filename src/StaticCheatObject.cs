using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Debug keys. Each cheat runs its action in the frame its key goes down. The cheats live on one
/// hidden object that the first registration creates and that polls the keys every frame; once
/// that object is gone the next registration starts a fresh, empty one. Registering a name again
/// replaces the older cheat of that name, so objects that register on every Awake or constructor
/// leave a single cheat behind.
/// </summary>
public class StaticCheatObject : MonoBehaviour
{
	private class Cheat
	{
		public string name;
		public KeyCode key;
		public Action action;
	}

	private static StaticCheatObject instance;

	private List<Cheat> cheats = new List<Cheat>();

	//--------------------------------------------------
	// REGISTRATION
	//--------------------------------------------------

	public static void RegisterForCheat(string zName, Action zCallback, KeyCode zKey)
	{
		if (instance == null)
		{
			GameObject lGameObject = new GameObject();
			lGameObject.name = "StaticCheatObject";
			DontDestroyOnLoad(lGameObject);
			instance = lGameObject.AddComponent<StaticCheatObject>();
		}

		Cheat lCheat = new Cheat();
		lCheat.name = zName;
		lCheat.key = zKey;
		lCheat.action = zCallback;

		// Same name: the new cheat takes the older one's place in the order.
		int lIndex = instance.cheats.FindIndex(x => x.name == zName);
		if (lIndex >= 0)
		{
			instance.cheats[lIndex] = lCheat;
		}
		else
		{
			instance.cheats.Add(lCheat);
		}
	}

	/// <summary>
	/// The action receives the type's default value, e.g. false for a bool.
	/// </summary>
	public static void RegisterForCheat<T>(string zName, Action<T> zCallback, KeyCode zKey)
	{
		RegisterForCheat(zName, zCallback, zKey, default(T));
	}

	public static void RegisterForCheat<T>(string zName, Action<T> zCallback, KeyCode zKey, T zValue)
	{
		RegisterForCheat(zName, () => zCallback(zValue), zKey);
	}

	//--------------------------------------------------
	// POLLING
	//--------------------------------------------------

	private void Update()
	{
		// A cheat may register cheats itself, so the list is copied first. Every cheat on a key
		// that went down runs, in registration order.
		foreach (Cheat lCheat in cheats.ToArray())
		{
			if (Input.GetKeyDown(lCheat.key))
			{
				lCheat.action();
			}
		}
	}
}
