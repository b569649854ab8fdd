/*
 * Owns the live threats. It advances them along their paths each frame, spawns new ones, and
 * relays each threat's hub and kill events through its own listenable events. It also answers
 * range and existence queries from towers and drives looping movement sounds for each threat type.
 * Spawns requested while the entity list is being iterated are queued and made after the update
 * loop ends. Listeners added to a threat at spawn are removed in DestroyEntity, because pooled
 * controllers are reused and would otherwise gain a second set of listeners.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Threat manager.
/// </summary>
public class ThreatManager : PooledWorldEntityManager<ThreatController>, IThreatInformationProvider
{
	private SafeEvent<ThreatInfectingHubEvent> onThreatReachedHubEvent = new SafeEvent<ThreatInfectingHubEvent>();
	public IListenableEvent<ThreatInfectingHubEvent> OnThreatReachedHub {
		get { return onThreatReachedHubEvent; }
	}
	
	private SafeEvent<ThreatKilledByTowerEvent> onThreatKilledByTowerEvent = new SafeEvent<ThreatKilledByTowerEvent>();
	public IListenableEvent<ThreatKilledByTowerEvent> OnThreatKilledByTower {
		get { return onThreatKilledByTowerEvent; }
	}
	
	private SafeEvent<ThreatStoppedInfectingHubEvent> onThreatStoppedInfectingHubEvent = new SafeEvent<ThreatStoppedInfectingHubEvent>();
	public IListenableEvent<ThreatStoppedInfectingHubEvent> OnThreatStoppedInfectingHub {
		get { return onThreatStoppedInfectingHubEvent; }
	}
	
	private SafeEvent<ThreatWasSpawnedEvent> onThreatWasSpawned = new SafeEvent<ThreatWasSpawnedEvent>();
	public IListenableEvent<ThreatWasSpawnedEvent> OnThreatWasSpawnedEvent {
		get { return onThreatWasSpawned; }
	}

	private SafeEvent<eThreatType> onThreatHandbookAlert = new SafeEvent<eThreatType>();
	public IListenableEvent<eThreatType> OnThreatHandbookAlert {
		get { return onThreatHandbookAlert; }
	}
	
	private IFollowablePathProvider pathProvider;
	public IFollowablePathProvider PathProvider {
		set { pathProvider = value; }
	}
	
	/// <summary>
	/// Spawn requests that arrive while lockEntityList is set wait here until SpawnThreats runs at
	/// the end of UpdateEntities.
	/// </summary>
	private List<ThreatSpawnInformation> spawnInfoList = new List<ThreatSpawnInformation>();
	
	/// <summary>
	/// True only while UpdateEntities is iterating the entities, so spawns that would add entities
	/// during that time are deferred.
	/// </summary>
	private bool lockEntityList;

	private HackerManagerData hackerData;

	/// <summary>
	/// Movement-sound state for each threat type. Hot types share their normal type's entry.
	/// </summary>
	private Dictionary<eThreatType,eThreatMovementAudioState> movementAudioStates = new Dictionary<eThreatType, eThreatMovementAudioState>();
	private enum eThreatMovementAudioState
	{
		NOT_PLAYING,
		PLAYING,
		FADING
	}
	
	public ThreatManager(GameObject zEntityContainer) : base(zEntityContainer)
	{
		hackerData = new HackerManagerData();

	}
	
	public override void UpdateEntities(float zDeltaTime)
	{
		lockEntityList = true;
		
		foreach (ThreatController iter in AllEntities)
		{
			// Each threat is moved along the path named by its own path id before the base update
			// runs.
			IFollowablePath path = pathProvider.GetPath(iter.Threat.PathId);
			iter.UpdateState(zDeltaTime, path);
		}
		
		base.UpdateEntities(zDeltaTime);

		lockEntityList = false;
		
		// Queued spawns are made only after the lock is cleared, so entities are added outside the
		// iteration.
		SpawnThreats();
		UpdateThreatAudio();
	}
	
	public void TrySpawnThreat(ThreatSpawnInformation zSpawnInformation)
	{
		if (lockEntityList)
		{
			spawnInfoList.Add(zSpawnInformation);
		}
		else
		{
			SpawnThreat(zSpawnInformation);
		}
	}
	
	private void SpawnThreats()
	{
		if (spawnInfoList.Count <= 0)
		{
			return;
		}
		
		foreach (ThreatSpawnInformation iter in spawnInfoList)
		{
			SpawnThreat(iter);
		}
		
		spawnInfoList.Clear();
	}

	public void SetHackerSpawnList(List<eThreatType> zHackerSpawnList)
	{
		hackerData.hackerSpawnList = zHackerSpawnList;
	}
	
	private void SpawnThreat(ThreatSpawnInformation zSpawnInformation)
	{
		// Passing entityPool lets the factory reuse a pooled controller from the same prefab.
		ThreatController threat = ThreatFactory.Build(zSpawnInformation, entityPool);
		threat.gameObject.Reparent(entityContainer);

		// Each threat's events are forwarded to the manager's events. DestroyEntity removes these
		// listeners again before the controller can be reused.
		threat.OnThreatInfectingHub.AddListener(onThreatReachedHubEvent.Trigger);
		threat.OnThreatKilledByTower.AddListener(onThreatKilledByTowerEvent.Trigger);
		threat.OnThreatStoppedInfectingHub.AddListener(onThreatStoppedInfectingHubEvent.Trigger);
		if (threat is HackerController)
		{
			HackerController hacker = threat as HackerController;
			hacker.OnHackerSpawnThreats.AddListener(HandleHackerSpawnedThreat);
		}

		HackerThreatSpawnInformation hackerSpawnInformation = zSpawnInformation as HackerThreatSpawnInformation;
		if (hackerSpawnInformation != null)
		{
			// Hacker-spawned threats start at the hacker's progress along the path. This is set
			// before RefreshPosition, so the first placement is at that point rather than at the
			// path start.
			threat.Threat.PathProgress = hackerSpawnInformation.HackerPathProgress;
		}

		IFollowablePath path = pathProvider.GetPath(threat.Threat.PathId);
		threat.RefreshPosition(path);
		
		GameWorldDepthManager.EstimateDepth(threat.gameObject);

		RegisterNewEntity(threat);
		
		onThreatWasSpawned.Trigger(new ThreatWasSpawnedEvent(zSpawnInformation.ThreatType, zSpawnInformation.ThreatSpawnOrigin));

		// The count is read before the sighting is recorded, so the handbook alert fires only when
		// the player has never seen this type before.
		int numSpotted = Player.Data.progress.GetNumThreatSightings(zSpawnInformation.ThreatType);
		Player.Data.progress.RecordThreatSighting(zSpawnInformation.ThreatType);
		if(numSpotted == 0)
		{
			onThreatHandbookAlert.Trigger(zSpawnInformation.ThreatType);
		}
	}
	
	/// <summary>
	/// Same as FindAllTargetableThreats, but skips hot threat types. Range uses an ellipse built
	/// from the radius and ELLIPSE_RANGE_FACTOR, tested against the threat's local position.
	/// </summary>
	public List<ITargetableThreat> FindTargetableNonHotThreats(Vector2 zPosition, float zRadius)
	{
		List<ITargetableThreat> result = ListUtil.NewList<ITargetableThreat>();

		foreach (ThreatController threat in AllEntities)
		{
			bool isHotThreat = Threat.IsThreatTypeHot(threat.Threat.ThreatType);
			if (!threat.IsTargetable || isHotThreat)
			{
				continue;
			}
			
			if (UnityVectorHelper.ArePointsWithinEllipticalRange(zPosition, zRadius, GameConstants.ELLIPSE_RANGE_FACTOR, threat.transform.GetLocalPosition2D()))
			{
				result.Add(threat);
			}
		}
		
		return result;
	}
	public List<ITargetableThreat> FindAllTargetableThreats(Vector2 zPosition, float zRadius)
	{
		List<ITargetableThreat> result = ListUtil.NewList<ITargetableThreat>();
		
		foreach (ThreatController threat in AllEntities)
		{
			if (!threat.IsTargetable)
			{
				continue;
			}
			
			if (UnityVectorHelper.ArePointsWithinEllipticalRange(zPosition, zRadius, GameConstants.ELLIPSE_RANGE_FACTOR, threat.transform.GetLocalPosition2D()))
			{
				result.Add(threat);
			}
		}
		
		return result;
	}
	
	public bool IsThreatTargetable(int zThreatUid)
	{
		// A uid with no live threat gives false rather than an error.
		ThreatController threat = FindEntityWithUid(zThreatUid);
		if (threat == null)
		{
			return false;
		}
		
		return threat.IsTargetable;
	}
	
	public bool ThreatFromWaveExists(int zWaveIndex)
	{
		foreach (ThreatController iter in AllEntities)
		{
			if (iter.Threat.WaveIndex == zWaveIndex)
			{
				return true;
			}
		}
		return false;
	}
	
	public void ThreatsFromAnotherWave(int zWaveIndex)
	{
		foreach (ThreatController iter in AllEntities)
		{
			UnityDebugLog.Log("THIS THREAT: " + iter.Threat.WaveIndex);
		}
	}
	
	public Vector2 GetThreatPosition(int zThreatId)
	{
		return GetEntityPosition(zThreatId);
	}
	
	public bool ThreatExists(int zThreatId)
	{
		return HasEntity(zThreatId);
	}
	
	public void HandleTowerAttackHitThreatEvent(TowerAttackHitThreatEvent zAttackHitEvent)
	{
		ThreatController target = FindEntityWithUid(zAttackHitEvent.targetUid);
		target.LoseHealth(zAttackHitEvent);
	}
	
	public void HandleTowerAttackSlowThreatEvent(TowerAttackSlowThreatEvent zAttackSlowEvent)
	{
		ThreatController target = FindEntityWithUid(zAttackSlowEvent.targetUid);
		target.ApplySlowEffect(zAttackSlowEvent.SlowMultiplier, zAttackSlowEvent.SlowTime);
	}
	
	private void HandleHackerSpawnedThreat(HackerSpawnThreatsEvent zSpawnThreatEvent) 
	{
		// A NONE result spawns nothing and plays no sound. Other types go through TrySpawnThreat,
		// so they are queued when the entity list is locked.
		eThreatType threatType = hackerData.Next;
		if(threatType != eThreatType.NONE)
		{
			HackerThreatSpawnInformation hackerSpawnThreatInformation = new HackerThreatSpawnInformation(threatType, zSpawnThreatEvent.pathId, zSpawnThreatEvent.hackerWaveIndex, zSpawnThreatEvent.pathProgress);
			TrySpawnThreat(hackerSpawnThreatInformation);
			
			SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("hackerThreatSpawned", string.Empty, 1f);
		}

	}
	/// <summary>
	/// Runs a small state machine per threat type: NOT_PLAYING fades in the "&lt;type&gt;_Moving"
	/// sound once any targetable threat of the normal or hot variant exists. PLAYING fades it out
	/// when both counts reach zero. FADING returns to NOT_PLAYING only after the source stops, so
	/// threats appearing mid-fade do not restart the sound until then. For example, a lone
	/// HOT_VIRUS fades in "VIRUS_Moving".
	/// </summary>
	private void UpdateThreatAudio()
	{
	
		foreach(eThreatType type in System.Enum.GetValues(typeof(eThreatType)))
		{
			if(type == eThreatType.NONE)
			{
				continue;
			}

			// Pairs each type with its other variant, so the state and sound key are always the
			// normal type. Types with no listed pair keep both values equal to themselves.
			eThreatType normalThreat = type;
			eThreatType hotThreat = type;
			if(Threat.IsThreatTypeHot(type))
			{
				switch(type)
				{
				case eThreatType.HOT_HACKER:
					normalThreat = eThreatType.HACKER;
					break;
				case eThreatType.HOT_SPYWARE:
					normalThreat = eThreatType.SPYWARE;
					break;
				case eThreatType.HOT_TROJAN:
					normalThreat = eThreatType.TROJAN;
					break;
				case eThreatType.HOT_VIRUS:
					normalThreat = eThreatType.VIRUS;
					break;
				case eThreatType.HOT_WORM:
					normalThreat = eThreatType.WORM;
					break;
				}
			}
			else
			{
				switch(type)
				{
				case eThreatType.HACKER:
					hotThreat = eThreatType.HOT_HACKER;
					break;
				case eThreatType.SPYWARE:
					hotThreat = eThreatType.HOT_SPYWARE;
					break;
				case eThreatType.TROJAN:
					hotThreat = eThreatType.HOT_TROJAN;
					break;
				case eThreatType.VIRUS:
					hotThreat = eThreatType.HOT_VIRUS;
					break;
				case eThreatType.WORM:
					hotThreat = eThreatType.HOT_WORM;
					break;
				}
			}

			eThreatMovementAudioState movingState = eThreatMovementAudioState.NOT_PLAYING;
			// The first visit for a type adds its entry as NOT_PLAYING.
			if(!movementAudioStates.ContainsKey(normalThreat))
			{
				movementAudioStates.Add(normalThreat, movingState);
			}
			else
			{
				movingState = movementAudioStates[normalThreat];
			}


			int normalThreatCount = CountThreatsOfTypeInMap(normalThreat);
			int hotThreatCount = CountThreatsOfTypeInMap(hotThreat);			

			if((normalThreatCount > 0 || hotThreatCount > 0) && movingState == eThreatMovementAudioState.NOT_PLAYING)
			{
				SingletonMonoBehaviour<SoundManager>.Instance.FadeIn(normalThreat.ToString() + "_Moving");
				movingState = eThreatMovementAudioState.PLAYING;
				movementAudioStates[normalThreat] = movingState;
			}
			else if(normalThreatCount <= 0 && hotThreatCount <= 0 && movingState == eThreatMovementAudioState.PLAYING)
			{
				SingletonMonoBehaviour<SoundManager>.Instance.FadeOut(normalThreat.ToString() + "_Moving");
				movingState = eThreatMovementAudioState.FADING;
				movementAudioStates[normalThreat] = movingState;
			}
			else if(movingState == eThreatMovementAudioState.FADING)
			{
				if(!SingletonMonoBehaviour<SoundManager>.Instance.IsSourcePlaying (normalThreat.ToString() + "_Moving"))
				{
					movingState = eThreatMovementAudioState.NOT_PLAYING;
					movementAudioStates[normalThreat] = movingState;
				}
			}
		}
	}
	/// <summary>
	/// Counts only targetable threats, so non-targetable threats do not keep movement sounds
	/// playing.
	/// </summary>
	private int CountThreatsOfTypeInMap(eThreatType zThreatType)
	{
		int count = 0;
		foreach (ThreatController iter in AllEntities)
		{
			if(iter.Threat.ThreatType == zThreatType && iter.IsTargetable)
			{
				++count;
			}
		}

		return count;
	}
	private bool ThreatsMovingInMap()
	{
		if(AllEntities.Count <= 0)
		{
			return false;
		}
		else
		{
			foreach (ThreatController iter in AllEntities)
			{
				if(iter.IsTargetable)
				{
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Listeners are removed before the base destroy, so a pooled controller does not forward
	/// events twice after SpawnThreat adds new ones on reuse.
	/// </summary>
	protected override void DestroyEntity(ThreatController zThreat)
	{
		zThreat.OnThreatInfectingHub.RemoveAllListeners();
		zThreat.OnThreatKilledByTower.RemoveAllListeners();
		zThreat.OnThreatStoppedInfectingHub.RemoveAllListeners();
		
		if (zThreat is HackerController)
		{
			HackerController hacker = zThreat as HackerController;
			hacker.OnHackerSpawnThreats.RemoveAllListeners();
		}
		
		base.DestroyEntity(zThreat);
	}
	
	/// <summary>
	/// Builds and at once destroys ten controllers of every threat type except NONE and the two
	/// hacker types, using path id "nopath" and wave 0.
	/// </summary>
	public void PreAllocate()
	{
		int numExtra = 10;
		List<ThreatController> list = new List<ThreatController>();
		for(int i=0; i < numExtra; i++)
		{
			foreach(eThreatType type in System.Enum.GetValues(typeof(eThreatType)))
			{
				
				if(type == eThreatType.NONE)
				{
					continue;
				}
				if(type == eThreatType.HACKER || type == eThreatType.HOT_HACKER){ continue; }
				ThreatSpawnInformation spawnInfo = new ThreatSpawnInformation(type, "nopath", 0);
				
				PreAllocate(spawnInfo, list);
			}
		}
	}
	private void PreAllocate(ThreatSpawnInformation spawninfo, List<ThreatController> emptylist)
	{
		// The empty list gives the factory nothing to reuse, so every call here creates a new
		// clone.
		ThreatController threat = ThreatFactory.Build(spawninfo, emptylist);
		threat.gameObject.Reparent(entityContainer);
		
		DestroyEntity(threat);
	}
}
