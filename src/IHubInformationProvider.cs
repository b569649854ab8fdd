/*
 * Queries about hubs, keyed by entity UID or by hub id; GetHubIdByEntityUid and
 * GetEntityUidByHubId convert between the two keys, and GetNearestHub searches from a 2D position.
 */
using UnityEngine;

public interface IHubInformationProvider {
	Vector2 GetHubPositionByEntityUid( int zEntityUid );
	eHubType GetHubTypeByEntityUid( int zEntityUid );
	eHubUpgradeType GetHubUpgradeState( int zHubId );
	eHubUpgradeType GetHubUpgradeStateByEntityUid( int zEntityUid );
	int GetHubIdByEntityUid( int zEntityUid );
	int GetEntityUidByHubId( int zHubId );
    HubController GetNearestHub( Vector2 zPos );
}
