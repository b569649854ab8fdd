using System;
using System.Collections.Generic;
using UnityEngine;
using static SceneKit;

/// <summary>
/// The prefabs that the AssetLibrary's lists name, registered at the paths the lists give them.
/// Each is a GameObject carrying the component its factory asks for (chosen by the key's prefix)
/// and the children that the code finds; there is no art.
/// </summary>
public static class AssetPrefabs
{
	/// <summary>
	/// Key prefix, and the builder of the prefab's root for a key with that prefix. The first
	/// matching prefix wins, so the longer ones come first.
	/// </summary>
	private static readonly List<KeyValuePair<string, Action<GameObject, string>>> worldEntities = new List<KeyValuePair<string, Action<GameObject, string>>>
	{
		Entry("tower_FIREWALL", (p, k) => p.AddComponent<FirewallTowerController>()),
		Entry("tower_", (p, k) => p.AddComponent<TowerController>()),
		Entry("towerAttack_FIREWALL_BLAST", (p, k) => p.AddComponent<FirewallAttackController>()),
		Entry("towerAttack_ESA_SCAN", (p, k) => p.AddComponent<ScanAttackController>()),
		Entry("towerAttack_WSA_SCAN", (p, k) => p.AddComponent<ScanAttackController>()),
		Entry("towerAttack_", (p, k) => p.AddComponent<ProjectileAttackController>()),
		Entry("threat_HACKER", (p, k) => p.AddComponent<HackerController>()),
		Entry("threat_HOT_HACKER", (p, k) => p.AddComponent<HackerController>()),
		Entry("threat_", (p, k) => p.AddComponent<ThreatController>()),
		Entry("towerSocket_", (p, k) => p.AddComponent<TowerSocketController>()),
		Entry("hub_VIRTUALISATION", (p, k) => p.AddComponent<GameWorldHubVirtualisationController>().Set("showtime", 1f)),
		Entry("hub_", (p, k) => p.AddComponent<HubController>()),
		Entry("portal_USER", (p, k) => p.AddComponent<UserPortalController>()),
		Entry("portal_", (p, k) => p.AddComponent<PortalController>()),
		Entry("traffic_USER", (p, k) => p.AddComponent<UserTrafficController>()),
		Entry("traffic_", (p, k) => p.AddComponent<TrafficController>()),
		Entry("collectable_", (p, k) => p.AddComponent<CollectableController>()),
		Entry("effect_PORTAL_FILTER", (p, k) => Lerp(p.AddComponent<GameWorldPortalFilterEffectController>(), new Vector2(0f, 60f))),
		Entry("effect_COLLECTABLE_COLLECTED", (p, k) => Lerp(p.AddComponent<GameWorldPosLerpEffectController>(), new Vector2(0f, 60f))),
		Entry("effect_THREAT_KILLED", (p, k) => p.AddComponent<GameWorldThreatKilledEffectController>().Set("duration", 0.5f)),
		Entry("effect_THREAT_INFECTING_HUB", (p, k) => p.AddComponent<GameWorldThreatInfectingHubEffectController>().Set("duration", 0.5f)),
		Entry("HealthBar", (p, k) => p.AddComponent<ThreatHealthMeterController>().Set("sprite", Sprite(p, "Fill"))),
	};

	public static void Register()
	{
		RegisterList(AssetLists.WorldEntities, BuildWorldEntity);
		RegisterList(AssetLists.GameBackgrounds, (p, k) => p.AddComponent<LevelBackground>().Set("width", 2048).Set("height", 1536));
		// Handbook entities are only shown: a plain object is enough.
		RegisterList(AssetLists.HandbookEntities, (p, k) => { });
	}

	private static void RegisterList(string zListPath, Action<GameObject, string> zBuild)
	{
		TextAsset lFile = AssetLists.Load(zListPath);
		if (lFile == null)
		{
			return;
		}

		AssetList lList = new AssetList(lFile);
		foreach (string lKey in lList.Keys)
		{
			GameObject lPrefab = Node(null, lKey);
			zBuild(lPrefab, lKey);
			Prefab(lList.GetPath(lKey), lPrefab);
		}
	}

	private static void BuildWorldEntity(GameObject zPrefab, string zKey)
	{
		foreach (KeyValuePair<string, Action<GameObject, string>> lEntry in worldEntities)
		{
			if (zKey.StartsWith(lEntry.Key, StringComparison.Ordinal))
			{
				lEntry.Value(zPrefab, zKey);
				return;
			}
		}
		Debug.LogError("No prefab shape for world entity " + zKey);
	}

	private static KeyValuePair<string, Action<GameObject, string>> Entry(string zPrefix, Action<GameObject, string> zBuild)
	{
		return new KeyValuePair<string, Action<GameObject, string>>(zPrefix, zBuild);
	}

	private static void Lerp(GameWorldPosLerpEffectController zEffect, Vector2 zRise)
	{
		zEffect.Set("duration", 0.75f).Set("curve", Curve()).Set("endPos", zRise);
	}
}
