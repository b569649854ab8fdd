using System;
using System.Collections.Generic;
using UnityEngine;
using static SceneKit;

/// <summary>
/// The prefabs and audio clips that the AssetLibrary's lists name, registered at the paths the lists give them.
/// Each is a GameObject carrying the component its factory asks for (chosen by the key's prefix),
/// the visual controllers that its entity ticks (WorldEntity collects them from its tree at Awake),
/// and the children and references that those look up; there is no art.
/// </summary>
public static class AssetPrefabs
{
	/// <summary>
	/// Key prefix, and the builder of the prefab for a key with that prefix. The first matching
	/// prefix wins, so the longer ones come first.
	/// </summary>
	private static readonly List<KeyValuePair<string, Action<GameObject, string>>> worldEntities = new List<KeyValuePair<string, Action<GameObject, string>>>
	{
		Entry("tower_FIREWALL", (p, k) => Tower<FirewallTowerController, StandardTowerVisualController>(p, eTowerUpgradeType.SIO, eTowerUpgradeType.IPS)),
		Entry("tower_IPS", (p, k) => Tower<TowerController, DirectionalTowerVisualController>(p, eTowerUpgradeType.AMP)),
		Entry("tower_", (p, k) => Tower<TowerController, TrafficTowerVisualController>(p, eTowerUpgradeType.AMP)),
		Entry("towerAttack_FIREWALL_BLAST", (p, k) => FirewallBlast(p)),
		Entry("towerAttack_ESA_SCAN", (p, k) => Scan(p)),
		Entry("towerAttack_WSA_SCAN", (p, k) => Scan(p)),
		Entry("towerAttack_IPS_PROJECTILE", (p, k) => IpsLaser(p)),
		Entry("towerAttack_", (p, k) => Sprite(Projectile<ProjectileElevationVisualController>(p), "Missile")),
		Entry("threat_HACKER", (p, k) => Threat<HackerController>(p)),
		Entry("threat_HOT_HACKER", (p, k) => Threat<HackerController>(p)),
		Entry("threat_", (p, k) => Threat<ThreatController>(p)),
		Entry("towerSocket_", (p, k) => Drawn<TowerSocketController>(p)),
		Entry("hub_VIRTUALISATION", (p, k) => Virtualisation(p)),
		Entry("hub_", (p, k) => Hub(p)),
		Entry("portal_USER", (p, k) => Sprite(Portal<UserPortalController>(p), "Ise").gameObject.AddComponent<UserPortalIseVisualController>()),
		Entry("portal_", (p, k) => Portal<PortalController>(p)),
		Entry("traffic_USER", (p, k) => Animated<UserTrafficController, AnimatedUserTrafficVisualController>(p)),
		Entry("traffic_", (p, k) => Traffic(p)),
		Entry("collectable_", (p, k) => Collectable(p)),
		Entry("effect_PORTAL_FILTER", (p, k) => Lerp(Drawn<GameWorldPortalFilterEffectController>(p), new Vector2(0f, 60f))),
		Entry("effect_COLLECTABLE_COLLECTED", (p, k) => Lerp(Drawn<GameWorldPosLerpEffectController>(p), new Vector2(0f, 60f))),
		Entry("effect_THREAT_KILLED", (p, k) => Effect<GameWorldThreatKilledEffectController>(p)),
		Entry("effect_THREAT_INFECTING_HUB", (p, k) => Effect<GameWorldThreatInfectingHubEffectController>(p)),
		Entry("HealthBar", (p, k) => p.AddComponent<ThreatHealthMeterController>().Set("sprite", Sprite(p, "Fill"))),
	};

	public static void Register()
	{
		RegisterList(AssetLists.WorldEntities, BuildWorldEntity);
		RegisterList(AssetLists.GameBackgrounds, (p, k) => p.AddComponent<LevelBackground>().Set("width", 2048).Set("height", 1536));
		// Handbook entities are only shown: a plain object is enough.
		RegisterList(AssetLists.HandbookEntities, (p, k) => { });
		// There is no audio: one blank clip a line.
		ForEachLine(AssetLists.Audio, (lPath, lKey) => EngineLoop.RegisterAsset(lPath, new AudioClip { name = lKey }));
	}

	private static void RegisterList(string zListPath, Action<GameObject, string> zBuild)
	{
		ForEachLine(zListPath, (lPath, lKey) =>
		{
			GameObject lPrefab = Node(null, lKey);
			zBuild(lPrefab, lKey);
			Prefab(lPath, lPrefab);
		});
	}

	/// <summary>
	/// zRegister takes each line's path and key.
	/// </summary>
	private static void ForEachLine(string zListPath, Action<string, string> zRegister)
	{
		TextAsset lFile = AssetLists.Load(zListPath);
		if (lFile == null)
		{
			return;
		}

		AssetList lList = new AssetList(lFile);
		foreach (string lKey in lList.Keys)
		{
			zRegister(lList.GetPath(lKey), lKey);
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

	//--------------------------------------------------
	// SHAPES
	//--------------------------------------------------

	/// <summary>
	/// The entity on the root, drawn by a blank sprite that the root's depth object sorts.
	/// </summary>
	private static T Drawn<T>(GameObject zRoot) where T : WorldEntity
	{
		Sprite(zRoot, "Sprite");
		zRoot.AddComponent<DynamicEntityDepthObject>();
		return zRoot.AddComponent<T>();
	}

	/// <summary>
	/// The entity and its animated visual controller on the root, the skeleton they drive its child,
	/// and the depth object that sorts the skeleton.
	/// </summary>
	private static V Animated<T, V>(GameObject zRoot) where T : WorldEntity where V : AnimatedEntityVisualController
	{
		zRoot.AddComponent<T>();
		Add<NGUISkeletonAnimation>(zRoot, "Skeleton");
		zRoot.AddComponent<AnimatedDepthObject>();
		return zRoot.AddComponent<V>();
	}

	/// <summary>
	/// The attack range (hidden until the tower is tapped) and a child per upgrade, shown while the
	/// tower has it; the IPS upgrade has its own visual controller.
	/// </summary>
	private static void Tower<T, V>(GameObject zRoot, params eTowerUpgradeType[] zUpgrades) where T : TowerController where V : AnimatedEntityVisualController
	{
		Animated<T, V>(zRoot);
		UIWidget lRange = Widget(zRoot, "AttackRange", 0, 0);
		lRange.gameObject.AddComponent<TowerAttackRangeVisualController>().Set("rangeWidget", lRange);
		foreach (eTowerUpgradeType lUpgrade in zUpgrades)
		{
			GameObject lVisual = Sprite(zRoot, "Upgrade" + lUpgrade).gameObject;
			lVisual.AddComponent<TowerUpgradeVisualController>().Set("upgradeType", lUpgrade);
			if (lUpgrade == eTowerUpgradeType.IPS)
			{
				lVisual.AddComponent<TowerIPSUpgradeVisualController>();
			}
		}
	}

	/// <summary>
	/// The blast and the post-blast glow, each a skeleton of its own that the attack's visual
	/// controller switches and tints.
	/// </summary>
	private static void FirewallBlast(GameObject zRoot)
	{
		zRoot.AddComponent<FirewallAttackController>();
		zRoot.AddComponent<FirewallAttackVisualController>()
			.Set("blastEffect", Blast(zRoot, "Blast"))
			.Set("postBlastEffect", Blast(zRoot, "PostBlast"))
			.Set("fadeCurve", Curve());
	}

	private static AnimatedEntityVisualController Blast(GameObject zRoot, string zName)
	{
		AnimatedEntityVisualController lEffect = Add<AnimatedEntityVisualController>(zRoot, zName);
		Add<NGUISkeletonAnimation>(lEffect.gameObject, "Skeleton");
		lEffect.gameObject.AddComponent<AnimatedDepthObject>();
		return lEffect;
	}

	/// <summary>
	/// Depth (moved to sort the beam against its tower), then the beam turned towards the target,
	/// then its good and bad sprites.
	/// </summary>
	private static void Scan(GameObject zRoot)
	{
		zRoot.AddComponent<ScanAttackController>();
		GameObject lDepth = Node(zRoot, "Depth");
		lDepth.AddComponent<DynamicEntityDepthObject>();
		GameObject lBeam = Node(lDepth, "Beam");
		zRoot.AddComponent<ScanAttackVisualController>()
			.Set("depthContainer", lDepth.transform)
			.Set("beamContainer", lBeam.transform)
			.Set("goodBeamSprite", Sprite(lBeam, "Good").gameObject)
			.Set("badBeamSprite", Sprite(lBeam, "Bad").gameObject)
			.Set("fadeCurve", Curve());
	}

	/// <summary>
	/// The container that the visual controller lifts by the projectile's elevation; returned, to
	/// hold the projectile's sprites.
	/// </summary>
	private static GameObject Projectile<V>(GameObject zRoot) where V : ProjectileElevationVisualController
	{
		zRoot.AddComponent<ProjectileAttackController>();
		GameObject lContainer = Node(zRoot, "Projectile");
		lContainer.AddComponent<DynamicEntityDepthObject>();
		zRoot.AddComponent<V>().Set("projectileContainer", lContainer.transform);
		return lContainer;
	}

	private static void IpsLaser(GameObject zRoot)
	{
		GameObject lContainer = Projectile<IpsLaserVisualController>(zRoot);
		zRoot.GetComponent<IpsLaserVisualController>().Set("leftSprite", Sprite(lContainer, "Left")).Set("rightSprite", Sprite(lContainer, "Right"));
	}

	/// <summary>
	/// The health bar is added at Start by ThreatHealthMeterFactory; the shadow hides while the
	/// threat infects a hub.
	/// </summary>
	private static void Threat<T>(GameObject zRoot) where T : ThreatController
	{
		Animated<T, AnimatedThreatVisualController>(zRoot);
		zRoot.GetComponent<T>().Set("shadow", Sprite(zRoot, "Shadow").gameObject);
	}

	/// <summary>
	/// A trashed item is removed once its visual controller has played the trashed animation.
	/// </summary>
	private static void Traffic(GameObject zRoot)
	{
		AnimatedTrafficVisualController lVisual = Animated<TrafficController, AnimatedTrafficVisualController>(zRoot)
			.Set("questionMark", Sprite(zRoot, "QuestionMark").gameObject)
			.Set("shadow", Sprite(zRoot, "Shadow").gameObject);
		zRoot.GetComponent<TrafficController>().Set("animatedVisualControllerToWaitFor", lVisual);
	}

	/// <summary>
	/// The sprite that turns red with infection, and the virtualisation shown once upgraded.
	/// </summary>
	private static void Hub(GameObject zRoot)
	{
		zRoot.AddComponent<HubVisualController>().Set("hubSprite", Sprite(zRoot, "Sprite"));
		zRoot.AddComponent<DynamicEntityDepthObject>();
		zRoot.AddComponent<HubController>();
		Sprite(zRoot, "Virtualisation").gameObject.AddComponent<HubUpgradeVisualController>().Set("upgradeType", eHubUpgradeType.VIRTUALISATION);
	}

	/// <summary>
	/// Shown for a while after each virtualised teleport, fading by the curve.
	/// </summary>
	private static void Virtualisation(GameObject zRoot)
	{
		Animated<GameWorldHubVirtualisationController, GameWorldHubVirtualisationVisualController>(zRoot).Set("alphaCurve", Curve());
		zRoot.GetComponent<GameWorldHubVirtualisationController>().Set("showtime", 1f);
	}

	/// <summary>
	/// The allow and block markers, and the exit skeleton under a child of its own. Returns the
	/// root, where a user portal adds its ISE (shown while the portal has the upgrade).
	/// </summary>
	private static GameObject Portal<T>(GameObject zRoot) where T : PortalController
	{
		Drawn<T>(zRoot);
		zRoot.AddComponent<PortalBlockageVisualController>()
			.Set("allowVisual", Sprite(zRoot, "Allow").gameObject)
			.Set("blockVisual", Sprite(zRoot, "Block").gameObject);
		PortalExitVisualController lExit = Add<PortalExitVisualController>(zRoot, "Exit");
		Add<NGUISkeletonAnimation>(lExit.gameObject, "Skeleton");
		return zRoot;
	}

	/// <summary>
	/// The globule's sprite bobs up and down; the root keeps the collectable's place.
	/// </summary>
	private static void Collectable(GameObject zRoot)
	{
		zRoot.AddComponent<CollectableController>();
		zRoot.AddComponent<DynamicEntityDepthObject>();
		zRoot.AddComponent<SineHoverVisualController>().Set("transformToMove", Sprite(zRoot, "Sprite").transform);
	}

	private static void Effect<T>(GameObject zRoot) where T : GameWorldEffectsController
	{
		zRoot.AddComponent<T>().Set("duration", 0.5f);
		zRoot.AddComponent<AnimatedEntityVisualController>();
		Add<NGUISkeletonAnimation>(zRoot, "Skeleton");
	}

	private static void Lerp(GameWorldPosLerpEffectController zEffect, Vector2 zRise)
	{
		zEffect.Set("duration", 0.75f).Set("curve", Curve()).Set("endPos", zRise);
	}
}
