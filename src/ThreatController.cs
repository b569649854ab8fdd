/*
 * Drives one threat through its lifecycle. While following its path it counts down any slow,
 * advances and repositions itself, and at the path's end it switches to infecting the hub and
 * raises an event. After the infection duration it raises a stopped event and becomes ready for
 * removal. Tower hits reduce its health; the first time health reaches zero it turns DYING,
 * broadcasts the kill and records it in player stats, and the next update marks it ready for
 * removal. Reset clears all listeners and the Threat reference, so a new Threat must be assigned
 * before the controller is updated again.
 */
using UnityEngine;

public class ThreatController : WorldEntity, ITargetableEntity, ITargetableThreat
{
	protected Threat threat;

	private SafeEvent<ThreatInfectingHubEvent> onThreatInfectingHubEvent = new SafeEvent<ThreatInfectingHubEvent>();
	private SafeEvent<ThreatKilledByTowerEvent> onThreatKilledByTowerEvent = new SafeEvent<ThreatKilledByTowerEvent>();
	private SafeEvent<ThreatStoppedInfectingHubEvent> onThreatStoppedInfectingHubEvent = new SafeEvent<ThreatStoppedInfectingHubEvent>();

	public IListenableEvent<ThreatInfectingHubEvent> OnThreatInfectingHub { get { return onThreatInfectingHubEvent; } }

	public IListenableEvent<ThreatKilledByTowerEvent> OnThreatKilledByTower { get { return onThreatKilledByTowerEvent; } }

	public IListenableEvent<ThreatStoppedInfectingHubEvent> OnThreatStoppedInfectingHub { get { return onThreatStoppedInfectingHubEvent; } }

	public Threat Threat
	{
		get { return threat; }
		set { threat = value; }
	}

	/// <summary>
	/// The explicit interface member forwards to the entity's own UniqueId.
	/// </summary>
	int ITargetableEntity.UniqueId { get { return UniqueId; } }
	
    private Vector2 currentPosition = Vector2.zero;
    public Vector2 CurrentPosition { get { return currentPosition; } }
    
    private Vector2 nextPosition = Vector2.zero;
    public Vector2 NextPosition { get { return nextPosition; } }
	
	/// <summary>
	/// Only threats still on the path can be targeted; threats that are infecting, dying or
	/// awaiting removal cannot.
	/// </summary>
	public bool IsTargetable { get { return threat.State == eThreatState.FOLLOWING_PATH; } }

	[SerializeField] private GameObject shadow;

	private ThreatHealthMeterController healthMeterController;

	public override bool IsReadyForRemoval
	{
		get { return threat.State == eThreatState.READY_FOR_REMOVAL; }
	}

	public eThreatSpawnOrigin ThreatSpawnOrigin { get { return threat.SpawnOrigin; } }

	public void Start()
	{
		healthMeterController = ThreatHealthMeterFactory.Build( this );
		healthMeterController.Reset();
	}

	public virtual void UpdateState( float zDeltaTime, IFollowablePath zPath )
	{
		switch( threat.State )
		{
			case eThreatState.FOLLOWING_PATH:
				RefreshSlowEffect( zDeltaTime );
				MoveAlongPath( zDeltaTime, zPath );
				break;

			case eThreatState.INFECTING_HUB:
				ContinueInfectingHub( zDeltaTime );
				break;

			case eThreatState.DYING:
				// DYING lasts exactly one update before the threat becomes ready for removal.
				Threat.State = eThreatState.READY_FOR_REMOVAL;
				break;

			case eThreatState.READY_FOR_REMOVAL:
				break;
		}
	}

    public void LoseHealth( TowerAttackHitThreatEvent zAttackHitEvent )
    {
		float lostHealth = zAttackHitEvent.Damage;
		// Health is clamped at zero. For example, a threat with 10 health hit for 25 drops to 0.
		threat.Health = Mathf.Max( 0, threat.Health - lostHealth );

		//safety rebuild in case we are before rebuild flow is sorted
		if( healthMeterController == null )
		{
			healthMeterController = ThreatHealthMeterFactory.Build( this ); 
		}
		// The meter receives the raw damage of the hit, even the part beyond the remaining health.
		healthMeterController.SetValue( lostHealth );

        if( zAttackHitEvent.towerAttackType == eTowerAttackType.IPS_PROJECTILE )
        {
            SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot( "threatHurtByLaser", string.Empty, 1f );
        }

        // A hit on an already-dead threat does not pass this check again, so death is broadcast
        // once.
        if ( threat.Health <= 0 && threat.State != eThreatState.DYING && threat.State != eThreatState.READY_FOR_REMOVAL )
        {
            threat.State = eThreatState.DYING;
			BroadcastThreatDeath( zAttackHitEvent );
        }
    }

    public void ApplySlowEffect( float zSlowMultiplier, float zDuration )
    {
        // A new slow replaces the current one instead of stacking. For example, a 0.5 slow for 3 s
        // followed by a 0.8 slow for 1 s leaves 0.8 for 1 s.
        threat.TimeUntilSlowClears = zDuration;
        threat.SlowMultiplier = zSlowMultiplier;
    }

    public void RefreshPosition( IFollowablePath zPath )
    {
        currentPosition = zPath.GetPosition( threat.PathProgress );
        // The position sampled 0.01 of progress ahead gives the direction of travel.
        nextPosition = zPath.GetPosition( threat.PathProgress + 0.01f ); 
		transform.localPosition = zPath.GetPosition( threat.PathProgress );
    }

	private float FindThreatSpeed()
	{
		if( threat.IsSlowed )
		{
			// For example, a base speed of 2 with a multiplier of 0.5 gives 1 unit of progress per
			// second while slowed.
			return threat.BaseSpeed * threat.SlowMultiplier;
		}

		return threat.BaseSpeed;
	}

	private void RefreshSlowEffect( float zDeltaTime )
	{
		// Clamped at zero so the remaining time never goes negative and IsSlowed becomes false.
		threat.TimeUntilSlowClears = Mathf.Max( threat.TimeUntilSlowClears - zDeltaTime, 0.0f );
	}

	protected void MoveAlongPath( float zDeltaTime, IFollowablePath zPath )
    {
		float speed = FindThreatSpeed();

		// Progress is measured in path length units: speed multiplied by seconds.
		threat.PathProgress = threat.PathProgress + zDeltaTime * speed;
        RefreshPosition( zPath );

        if( threat.PathProgress >= zPath.Length )
        {
			// we used a little time reaching the conduit - remove this spare time from how long we spend infecting it
			float distanceJustReached = threat.PathProgress - zPath.Length;
			// Worked case: with a path length of 10, progress 9.8, speed 2 and a delta of 0.2,
			// progress becomes 10.2. The 0.2 overshoot is 0.1 s, which is credited as time already
			// spent infecting.
			float timeJustReached = distanceJustReached / speed;

			// Clamped so the threat rests exactly at the path's end.
			threat.PathProgress = zPath.Length;
			threat.State = eThreatState.INFECTING_HUB;

			ThreatInfectingHubEvent eventData = new ThreatInfectingHubEvent();
			eventData.threatInfectionStrength = threat.InfectionStrength;
            eventData.threatType = threat.ThreatType;
            eventData.posInWorld = transform.localPosition;
			eventData.pathId = zPath.Id;
			onThreatInfectingHubEvent.Trigger( eventData );

			// This runs after the event, so listeners see the infection start even if the spare
			// time alone reaches the duration and the infection finishes at once.
			ContinueInfectingHub( timeJustReached );

			if( healthMeterController != null )
			{
				healthMeterController.Reset();
			}

			if( shadow != null )
			{
				shadow.SetActive( false );
			}
		}
	}

	protected void ContinueInfectingHub( float zDeltaTime )
	{
		threat.TimeSpentInfectingHub += zDeltaTime;
		// Reaching the duration exactly also finishes. The state then becomes READY_FOR_REMOVAL,
		// so UpdateState stops calling this.
		if( threat.TimeSpentInfectingHub >= GameConstants.THREAT_INFECTION_DURATION )
		{
			FinishInfectingHub();
		}
	}

	private void FinishInfectingHub()
	{
		ThreatStoppedInfectingHubEvent eventData = new ThreatStoppedInfectingHubEvent();
		eventData.threatInfectionStrength = threat.InfectionStrength;
		onThreatStoppedInfectingHubEvent.Trigger( eventData );
		threat.State = eThreatState.READY_FOR_REMOVAL;
	}

	private void BroadcastThreatDeath( TowerAttackHitThreatEvent zAttackHitEvent )
	{
		ThreatKilledByTowerEvent eventData = new ThreatKilledByTowerEvent();
		eventData.threatType = threat.ThreatType;
		eventData.towerUid = zAttackHitEvent.towerUid;
		eventData.threatSpawnOrigin = threat.SpawnOrigin;
		eventData.posInWorld = transform.localPosition;
		onThreatKilledByTowerEvent.Trigger( eventData );

		SingletonMonoBehaviour<PlayerGameStats>.Instance.RecordThreatKilled( threat.ThreatType, zAttackHitEvent.towerAttackType );
	}
	
	public void Reset()
	{
        // Clears the inherited tap and press listeners as well as the three threat events, so no
        // earlier subscriber receives events from this controller's next use.
        OnTapped.RemoveAllListeners();
        OnPressed.RemoveAllListeners();
		OnThreatInfectingHub.RemoveAllListeners();
		OnThreatKilledByTower.RemoveAllListeners();
        OnThreatStoppedInfectingHub.RemoveAllListeners();

		// UpdateState, IsTargetable and IsReadyForRemoval all dereference threat, so they need a
		// new Threat assigned after this point.
		threat = null;

        onReset.Trigger();
		
		if( shadow != null )
		{
			// The shadow is restored because reaching the hub hid it.
			shadow.SetActive( true );
		}
		
		//safety reset health meter
		if( healthMeterController != null )
		{ 
			healthMeterController.Reset();
		}
	}
}
