/*
 * Turns game events into visual effects or sounds. Each handler returns early when the debug
 * profile disables effects. Otherwise it fills a data object of the matching subclass and passes
 * it to Spawn. Spawn builds the controller through GameWorldEffectFactory, places it under the
 * container, activates it and registers it. UpdateEntities then ticks every effect before the base
 * manager's update. HubInfo and PathInfo must be set before hub infection events arrive.
 */
using UnityEngine;

public class GameWorldEffectsManager : WorldEntityManager<GameWorldEffectsController>
{
	public GameWorldEffectsManager(GameObject zEntityContainer) : base(zEntityContainer) { }

	public IWorldCoordinateSystem WorldCoordinateSystem { get; set; }
	public IHubInformationProvider HubInfo { get; set; }
	public LevelPathCollection PathInfo { get; set; }
	
	public bool debug_NOFX
	{
		get { return BootProfile.Prefab.DebugDisableEffects; }
	}
	
	public void HandleTrafficResolvedAtPortalEvent(TrafficResolvedAtPortalEvent zEvent)
	{
		if(debug_NOFX)
			return;
		
		// Only allowed user traffic gets a reaction: a correct allow plays the good sound, a wrong
		// allow carrying a threat plays the bad one, and anything else stays silent.
		if(zEvent.actionTaken == eTrafficPortalAction.ALLOW && zEvent.trafficType == eTrafficType.USER)
		{	
			if(zEvent.correctAction == zEvent.actionTaken)
			{
				SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShotVariation("userPortalReaction", "goodUserTraffic", 1f);
			}
			else if( zEvent.containedThreat != eThreatType.NONE )
			{
				SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShotVariation("userPortalReaction", "badUserTraffic", 1f);
			}
			else
			{
				return;
			}
		}		
	}

	public void HandleCollectableCollectedEvent(CollectableEvent zEvent)
	{
		if(debug_NOFX)
			return;
		
		GameWorldEffectData data = new GameWorldEffectData();
		data.effectType = eGameWorldEffectType.COLLECTABLE_COLLECTED;
		data.pos = zEvent.collectablePosition;
		
		Spawn(data);
	}
	

	public void HandleCollectableCollected(CollectableEvent zEvent)
	{
		if(debug_NOFX)
			return;
		
		
		GameWorldCollectableEffectData data = new GameWorldCollectableEffectData();
		
		data.pos = zEvent.collectablePosition;
		data.effectType = eGameWorldEffectType.COLLECTABLE_COLLECTED;
		data.type = zEvent.collectableType;
		
		Spawn(data);
	}
	
	public void HandleThreatKilledByTower(ThreatKilledByTowerEvent zEvent)
	{
		if(debug_NOFX)
			return;
		
		GameWorldThreatKilledEffectData data =  new GameWorldThreatKilledEffectData();
		data.effectType = eGameWorldEffectType.THREAT_KILLED;
		data.threatType = zEvent.threatType;
		data.pos = zEvent.posInWorld;
		
		Spawn(data);
	}
	
	public void HandleThreatInfectingHub(ThreatInfectingHubEvent zEvent)
	{
		if(debug_NOFX)
			return;
		
		GameWorldThreatInfectingHubEffectData data = new GameWorldThreatInfectingHubEffectData();
		data.effectType = eGameWorldEffectType.THREAT_INFECTING_HUB;
		data.threatType = zEvent.threatType;
		data.pos = zEvent.posInWorld;
		
		// The threat's path ends at a hub; that hub's position is stored so the controller can
		// turn the effect to face it.
		Vector2 hubPathEnd = PathInfo.GetPath(zEvent.pathId).GetEnd();
		HubController hub = HubInfo.GetNearestHub(hubPathEnd);
		
		Vector2 hubPos = HubInfo.GetHubPositionByEntityUid(hub.UniqueId);
		data.hubPos = hubPos;
				
		Spawn(data);
	}
	
	public void HandleTrafficTeleported(TrafficTeleportedEvent zEvent)
	{
		if(debug_NOFX)
			return;
	}
	
	private void Spawn(GameWorldEffectData zData)
	{
		GameWorldEffectsController controller = GameWorldEffectFactory.Build(zData);
		
		// The factory returns null for unsupported types or a NONE portal filter, in which case
		// nothing is placed or registered.
		if(controller != null)
		{
			controller.gameObject.Reparent(entityContainer);
			controller.SetPosition(zData.pos);
			controller.Activate(zData);
			RegisterNewEntity(controller);
		}

		
	}
	
	public override void UpdateEntities(float zDeltaTime)
	{
		foreach(GameWorldEffectsController effectsController in AllEntities)
		{
			effectsController.UpdateState(zDeltaTime);
		}
		base.UpdateEntities(zDeltaTime);	
	}	
}
