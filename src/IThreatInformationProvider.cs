/*
 * Threat queries keyed by threat UID, with existence checks by UID or wave index, and two range
 * searches around a position, one for all targetable threats and one for non-hot ones;
 * ITargetableThreat adds the spawn origin.
 */
using System.Collections.Generic;
using UnityEngine;

public interface ITargetableThreat : ITargetableEntity {
	eThreatSpawnOrigin ThreatSpawnOrigin { get; }
}

public interface IThreatInformationProvider {
	Vector2 GetThreatPosition( int zThreatUid );
	bool IsThreatTargetable( int zThreatUid );
	bool ThreatExists( int zThreatUid );
	bool ThreatFromWaveExists( int zWaveIndex );
	List<ITargetableThreat> FindTargetableNonHotThreats( Vector2 zPosition, float zRange );
	List<ITargetableThreat> FindAllTargetableThreats( Vector2 zPosition, float zRange );
	void ThreatsFromAnotherWave( int zWaveIndex );
}
