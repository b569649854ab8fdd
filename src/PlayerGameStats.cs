/*
 * Accumulates lifetime player statistics and announces when they need saving. PlayerGameStatsData
 * is the XML-serialized record of counters, and PlayerGameStats is a singleton component whose
 * properties read and write that record through Player.Data. Its Record methods turn game events
 * into counter increments, and its Update adds elapsed play minutes. Every Record method and a
 * ten-second timer raise OnDataUpdateNeedSaveEvent; PlayerDataContainer listens, sets a flag, and
 * its LateUpdate turns that flag into one file save per frame when saving is allowed.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

/// <summary>
/// Container for serializable player game stats.
/// </summary>
[Serializable]
public class PlayerGameStatsData
{
  /// <summary>
  /// Total time in minutes a player has played the game.
  /// </summary>
  [XmlAttribute("overallMinutesPlayed")]
  public int overallMinutesPlayed;

  /// <summary>
  /// The string in each XmlAttribute is the key written to the save file, and it can differ from
  /// the field name. Changing it means existing saves no longer fill the field, which then keeps
  /// its default of 0.
  /// </summary>
  [XmlAttribute("overallThreatsKilled")]
  public int overallThreatsKilled = 0;

  [XmlAttribute("overallVirusesKilled")]
  public int overallVirusesKilled = 0;

  [XmlAttribute("overallAmountOfTowersBuilt")]
  public int overallTowersBuilt = 0;

  ///The amount of money a player has earned over all levels played. 
  [XmlAttribute("overallGoldEarned")]
  public float overallGoldEarned = 0f;

  [XmlAttribute("numWavesWithOnlyFirewalls")]
  public int numWavesWithOnlyFirewalls = 0;
  [XmlAttribute("numSpywareOrWormKilledWithFirewall")]
  public int numSpywareOrWormKilledWithFirewall = 0;
  [XmlAttribute("numVirusOrTrojanKilledWithIps")]
  public int numVirusOrTrojanKilledWithIps = 0;
  [XmlAttribute("numHackersKilledWithIps")]
  public int numHackersKilledWithIps = 0;
  [XmlAttribute("numInfectedEmailsTrashedWithEsa")]
  public int numInfectedEmailsTrashedWithEsa = 0;
  [XmlAttribute("numInfectedWebTrafficTrashedWithWsa")]
  public int numInfectedWebTrafficTrashedWithWsa = 0;
  [XmlAttribute("numHotThreatsKilledWithSio")]
  public int numHotThreatsKilledWithSio = 0;
  [XmlAttribute("numHotThreatsTrashedWithAmp")]
  public int numHotThreatsTrashedWithAmp = 0;
  [XmlAttribute("numUnauthorisedDevicesBlocked")]
  public int numUnauthorisedDevicesBlocked = 0;
  [XmlAttribute("numUnauthorisedUsersBlocked")]
  public int numUnauthorisedUsersBlocked = 0;
  [XmlAttribute("numAuthorisedUsersAllowed")]
  public int numAuthorisedUsersAllowed = 0;
  [XmlAttribute("numWavesAllThreats")]
  public int numWavesAllThreatsKilled = 0;
  [XmlAttribute("numWavesWithNoThreatSpawns")]
  public int numWavesWithNoThreatSpawns = 0;
  [XmlAttribute("highestNumUpgradedTowersInLevel")]
  public int highestNumUpgradedTowersInLevel = 0;
  [XmlAttribute("numCEODataCenterOneAllowed")]
  public int numCEODataCenterOneAllowed = 0;
  [XmlAttribute("numLevelXAllMobileHubsVirtualised")]
  public int numLevelXAllMobileHubsVirtualised = 0;
  [XmlAttribute("numVirtualisedTraffic")]
  public int numVirtualisedTraffic = 0;
  [XmlAttribute("numLevelYAllSocketsBuilt")]
  public int numLevelYAllSocketsBuilt = 0;
}


/// <summary>
/// Central class for tracking player stats and game events. 
/// </summary>
public class PlayerGameStats : SingletonMonoBehaviour<PlayerGameStats>
{
  /// <summary>
  /// Seconds accumulated toward the next whole minute of play. Update subtracts one minute at a
  /// time, so the remainder carries over instead of being lost.
  /// </summary>
  private float playTimer = 0;
  /// <summary>
  /// Seconds since the last periodic save request. It is reset to zero rather than reduced, so any
  /// overshoot past ten seconds is dropped.
  /// </summary>
  private float saveTimer = 0;

  /// <summary>
  /// Raised by every Record method and by the periodic timer. Each raise only asks for a save;
  /// PlayerDataContainer merges all requests made within a frame into a single write.
  /// </summary>
  private SafeEvent<DataUpdatedNeedSaveEvent> onDataUpdateNeedSaveEvent = new SafeEvent<DataUpdatedNeedSaveEvent>();
  public IListenableEvent<DataUpdatedNeedSaveEvent> OnDataUpdateNeedSaveEvent { get { return onDataUpdateNeedSaveEvent; } }

  /// <summary>
  /// Each property passes straight through to StatsData and raises no save event itself; only the
  /// Record methods and the timer do that.
  /// </summary>
  public int OverallMinutesPlayed { get { return StatsData.overallMinutesPlayed; } set { StatsData.overallMinutesPlayed = value; } }
  public int OverallThreatsKilled { get { return StatsData.overallThreatsKilled; } set { StatsData.overallThreatsKilled = value; } }
  public int OverallVirusesKilled { get { return StatsData.overallVirusesKilled; } set { StatsData.overallVirusesKilled = value; } }
  public float OverallGoldEarned { get { return StatsData.overallGoldEarned; } set { StatsData.overallGoldEarned = value; } }

	public int NumSpywareOrWormKilledWithFirewall { get { return StatsData.numSpywareOrWormKilledWithFirewall; } set { StatsData.numSpywareOrWormKilledWithFirewall = value; } }
	public int NumVirusOrTrojanKilledWithIps { get { return StatsData.numVirusOrTrojanKilledWithIps; } set { StatsData.numVirusOrTrojanKilledWithIps = value; } }
	public int NumHackersKilledWithIps { get { return StatsData.numHackersKilledWithIps; } set { StatsData.numHackersKilledWithIps = value; } }
	public int NumHotThreatsKilledWithSio { get { return StatsData.numHotThreatsKilledWithSio; } set { StatsData.numHotThreatsKilledWithSio = value; } }
	public int NumHotThreatsTrashedWithAmp { get { return StatsData.numHotThreatsTrashedWithAmp; } set { StatsData.numHotThreatsTrashedWithAmp = value; } }
	public int NumInfectedEmailsTrashedWithEsa { get { return StatsData.numInfectedEmailsTrashedWithEsa; } set { StatsData.numInfectedEmailsTrashedWithEsa = value; } }
	public int NumInfectedWebTrafficTrashedWithWsa { get { return StatsData.numInfectedWebTrafficTrashedWithWsa; } set { StatsData.numInfectedWebTrafficTrashedWithWsa = value; } }
	public int NumUnauthorisedDevicesBlocked { get { return StatsData.numUnauthorisedDevicesBlocked; } set { StatsData.numUnauthorisedDevicesBlocked = value; } }
	public int NumUnauthorisedUsersBlocked { get { return StatsData.numUnauthorisedUsersBlocked; } set { StatsData.numUnauthorisedUsersBlocked = value; } }
	public int NumAuthorisedUsersAllowed { get { return StatsData.numAuthorisedUsersAllowed; } set { StatsData.numAuthorisedUsersAllowed = value; } }
  public int NumVirtualisedTraffic { get { return StatsData.numVirtualisedTraffic; } set { StatsData.numVirtualisedTraffic = value; } }

	public int OverallAmountOfTowersBuilt { get { return StatsData.overallTowersBuilt; } set { StatsData.overallTowersBuilt = value; } }
	public int HighestNumUpgradedTowersInLevel { get { return StatsData.highestNumUpgradedTowersInLevel; } set { StatsData.highestNumUpgradedTowersInLevel = value; } }
	public int NumWavesWithOnlyFirewalls { get { return StatsData.numWavesWithOnlyFirewalls; } set { StatsData.numWavesWithOnlyFirewalls = value; } }
	public int NumWavesAllThreatsKilled { get { return StatsData.numWavesAllThreatsKilled; } set { StatsData.numWavesAllThreatsKilled = value; } }
  public int NumWavesWithNoThreatSpawns { get { return StatsData.numWavesWithNoThreatSpawns; } set { StatsData.numWavesWithNoThreatSpawns = value; } }
	public int NumCEODataCenterOneAllowed { get { return StatsData.numCEODataCenterOneAllowed; } set { StatsData.numCEODataCenterOneAllowed = value; } }
  public int NumLevelXAllMobileHubsVirtualised { get { return StatsData.numLevelXAllMobileHubsVirtualised; } set { StatsData.numLevelXAllMobileHubsVirtualised = value; } }
  public int NumLevelYAllSocketsBuilt { get { return StatsData.numLevelYAllSocketsBuilt; } set { StatsData.numLevelYAllSocketsBuilt = value; } }

  /// <summary>
  /// Reads through Player.Data on every access instead of caching, so the properties always work on
  /// whichever stats object that call returns at the moment, for example a fresh one after the save
  /// is deleted.
  /// </summary>
  private PlayerGameStatsData StatsData { get { return Player.Data.playerGameStats; } }

  void Awake()
  {

  }

  public void Update()
  {
    // Time.deltaTime is scaled game time, so nothing accrues while Time.timeScale is zero.
    playTimer += Time.deltaTime;

    // At most one minute is credited per frame. If a single frame spans more than a minute, the
    // surplus stays in playTimer and is credited on following frames.
    if (this.playTimer > GameConstants.ONE_MINUTE)
    {
      this.playTimer -= GameConstants.ONE_MINUTE;
      this.OverallMinutesPlayed += 1;
    }
  
    this.saveTimer += Time.deltaTime;
    // Requests a save every ten seconds, so play minutes are persisted even when no game events
    // occur.
    if (this.saveTimer > 10f)
    {
      this.saveTimer = 0f;
      TriggerUpdatedDataEvent();
    }
  }

  /// <summary>
  /// Always adds to OverallThreatsKilled, then raises tower-specific counters according to the
  /// threat type and the attack that killed it. A single kill can raise several counters at once.
  /// </summary>
  public void RecordThreatKilled( eThreatType zThreatType, eTowerAttackType zTowerAttackType )
  {
    OverallThreatsKilled++;

    switch( zThreatType )
    {
      // Only the plain VIRUS type adds to OverallVirusesKilled; HOT_VIRUS has its own case and
      // does not.
      case eThreatType.VIRUS :
        OverallVirusesKilled++;
        if( zTowerAttackType == eTowerAttackType.IPS_PROJECTILE )
        {
          NumVirusOrTrojanKilledWithIps++;
        }
        break;
      case eThreatType.WORM :
      case eThreatType.SPYWARE :
        if( zTowerAttackType == eTowerAttackType.FIREWALL_BLAST )
        {
          NumSpywareOrWormKilledWithFirewall++;
        }
        break;
      case eThreatType.HACKER :
        if (zTowerAttackType == eTowerAttackType.IPS_PROJECTILE)
        {
          NumHackersKilledWithIps++;
        }
        break;
      case eThreatType.TROJAN :
        if (zTowerAttackType == eTowerAttackType.IPS_PROJECTILE)
        {
          NumVirusOrTrojanKilledWithIps++;
        }
        break;
      // Hot threats killed by a firewall blast or an IPS projectile count toward the Sio counter.
      // Hot virus and hot trojan IPS kills also count toward the plain IPS counter, so one kill
      // raises three counters: the overall count, Sio and IPS.
      case eThreatType.HOT_VIRUS :
      case eThreatType.HOT_TROJAN :
        if( zTowerAttackType == eTowerAttackType.FIREWALL_BLAST || zTowerAttackType == eTowerAttackType.IPS_PROJECTILE )
        {
          NumHotThreatsKilledWithSio++;
        }
        if( zTowerAttackType == eTowerAttackType.IPS_PROJECTILE )
        {
          NumVirusOrTrojanKilledWithIps++;
        }
        break;
      case eThreatType.HOT_HACKER :
        if( zTowerAttackType == eTowerAttackType.FIREWALL_BLAST || zTowerAttackType == eTowerAttackType.IPS_PROJECTILE )
        {
          NumHotThreatsKilledWithSio++;
        }
        if( zTowerAttackType == eTowerAttackType.IPS_PROJECTILE )
        {
          NumHackersKilledWithIps++;
        }
        break;
      case eThreatType.HOT_WORM :
      case eThreatType.HOT_SPYWARE :
        if (zTowerAttackType == eTowerAttackType.FIREWALL_BLAST || zTowerAttackType == eTowerAttackType.IPS_PROJECTILE)
        {
          NumHotThreatsKilledWithSio++;
        }
        break;
      default: 
        break;       
    } 

    // Scan kills of threats that Threat.IsThreatTypeHot reports as hot count toward the Amp
    // counter, whichever case above ran. Scan kills of other threats add only to the overall
    // counters.
    if( zTowerAttackType == eTowerAttackType.WSA_SCAN || zTowerAttackType == eTowerAttackType.ESA_SCAN )
    {
      if( Threat.IsThreatTypeHot( zThreatType ) )
      {
        NumHotThreatsTrashedWithAmp++;
      }
    }

    TriggerUpdatedDataEvent();
  }

  public void RecordTrafficTrashed( eTrafficType zTrafficType, eThreatType zConcealedThreatType )
  {
		// DEBUG_MISSILE is the fallback for traffic that is neither email nor web. It matches none
		// of the attack-type checks in RecordThreatKilled, so a concealed threat in such traffic
		// raises only the overall counters.
		eTowerAttackType towerAttackType = eTowerAttackType.DEBUG_MISSILE;

		switch( zTrafficType )
		{
			case eTrafficType.EMAIL :
				NumInfectedEmailsTrashedWithEsa++;
        towerAttackType = eTowerAttackType.ESA_SCAN;
				break;
			case eTrafficType.WEB :
				NumInfectedWebTrafficTrashedWithWsa++;
        towerAttackType = eTowerAttackType.WSA_SCAN;
				break;
			default:
				break;
		}

    // A concealed threat is recorded as a kill by the matching scan. For example, an email hiding
    // a VIRUS raises the ESA email count, OverallThreatsKilled and OverallVirusesKilled. The save
    // event fires here and again inside RecordThreatKilled; the save flag reduces both to one
    // write.
    if( zConcealedThreatType != eThreatType.NONE )
    {
      RecordThreatKilled( zConcealedThreatType, towerAttackType );
    }

    TriggerUpdatedDataEvent();
  }

  public void RecordUserTrafficConcealedThreatDestroyed( eThreatType zThreatType )
  {
    // DEBUG_MISSILE matches no tower-specific check, so these kills raise only
    // OverallThreatsKilled, plus OverallVirusesKilled for VIRUS.
    RecordThreatKilled( zThreatType, eTowerAttackType.DEBUG_MISSILE );
  }

  public void RecordTrafficVirtualised( eTrafficType zType )
  {
    // The traffic type is not inspected; every call adds exactly one.
    NumVirtualisedTraffic++;
    TriggerUpdatedDataEvent();
  }

  public void RecordAuthorisedUserTraffic()
  {
    NumAuthorisedUsersAllowed++;
    TriggerUpdatedDataEvent();
  }

  public void RecordBlockedUnauthorisedUserTraffic( bool zUniformBlocked, bool zDeviceBlocked )
  {
    // Every call counts one blocked user; the device counter rises only when zDeviceBlocked is
    // true.
    NumUnauthorisedUsersBlocked++;
    if(zDeviceBlocked)
    {
      NumUnauthorisedDevicesBlocked++;
    }
    
    TriggerUpdatedDataEvent();
  }

	public void RecordTowerBuilt( eTowerType zTowerType ) {
		OverallAmountOfTowersBuilt++;
    TriggerUpdatedDataEvent();
	}

	public void RecordOnlyTowersUsedInWave( eTowerType zTowerType ) {
		// Only FIREWALL has a counter. Other tower types still raise the save event but change no
		// data.
		switch( zTowerType )
		{
			case eTowerType.FIREWALL :
				NumWavesWithOnlyFirewalls++;
				break;
		}
    TriggerUpdatedDataEvent();
	}

	public void RecordWaveWithNoThreatSpawns( int zNumThreatsSpawned ) {
		// Counts the wave only when zero threats spawned; for example, passing 0 adds one and
		// passing 3 adds nothing.
		if( zNumThreatsSpawned == 0 ) {
			NumWavesWithNoThreatSpawns++;
		}
    TriggerUpdatedDataEvent();
	}

	public void RecordWaveWithAllThreatsKilled() {
		NumWavesAllThreatsKilled++;
    TriggerUpdatedDataEvent();
	}

	public void RecordHighestNumOfUpgradedTowersInLevel( int zNumUpgradedTowers ) {
		// Keeps a running maximum: with 4 stored, passing 2 leaves 4, while passing 6 stores 6.
		if( zNumUpgradedTowers > HighestNumUpgradedTowersInLevel ) {
			HighestNumUpgradedTowersInLevel = zNumUpgradedTowers;
		}
    TriggerUpdatedDataEvent();
	}

	public void RecordGoldEarned( float zAmount ) {
		// Adds zAmount exactly as given, so a negative amount lowers the stored total.
		OverallGoldEarned += zAmount;
    TriggerUpdatedDataEvent();
	}

	public void RecordCEODataCenterOneAllowed() {
		Log("CEO allowed!");
		NumCEODataCenterOneAllowed++;
    TriggerUpdatedDataEvent();
	}

	public void RecordLevelXAllMobileHubsVirtualised() {
		Log("NumLevelXAllMobileHubsVirtualised");
		NumLevelXAllMobileHubsVirtualised++;
    TriggerUpdatedDataEvent();
	}

	public void RecordLevelYAllSocketsBuilt() {
		Log("NumLevelYAllSocketsBuilt");
		NumLevelYAllSocketsBuilt++;
    TriggerUpdatedDataEvent();
	}

  /// <summary>
  /// Public, so other code can call it after changing stats through the property setters, which
  /// raise no event of their own.
  /// </summary>
  public void TriggerUpdatedDataEvent()
  {
    onDataUpdateNeedSaveEvent.Trigger( new DataUpdatedNeedSaveEvent() );
  }


  private void Log( System.Object output )
  {
  	UnityDebugLog.Log( "PlayerGameStats : " + output );
  }

}
