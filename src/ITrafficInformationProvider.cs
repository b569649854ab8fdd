/*
 * Traffic queries keyed by traffic UID, including whether traffic conceals a threat, and range
 * searches filtered by traffic type. The same file declares a worker contract that exposes a float
 * progress and a completion event carrying a bool and a string.
 */
using System.Collections.Generic;
using UnityEngine;

public interface ITrackableFacebookWorker {
	event System.Action< bool, string > OnComplete;

	float Progress { get; }
}

public interface ITrafficInformationProvider {
	Vector2 GetTrafficPosition( int zTrafficUid );
	bool TrafficStillTravelling( int zTrafficUid );
	bool TrafficFromWaveExists( int zWaveIndex );
	bool TrafficConcealsThreat( int zTrafficUid );
	List<ITargetableEntity> FindAllTargetableTraffic( eTrafficType zTrafficType, Vector2 zPosition, float zRange );
	List<ITargetableEntity> FindTargetableTrafficForUpgradedTower( eTrafficType zTrafficType, Vector2 zPosition, float zRange );
	void TrafficFromAnotherWave( int zWaveIndex );
}
