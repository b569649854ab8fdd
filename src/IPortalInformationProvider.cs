/*
 * Queries about portals: position, type and upgrade level by entity UID, existence by UID or type,
 * a portal UID found from its portal type or traffic type, and whether the user portal admits a
 * given uniform or device.
 */
using UnityEngine;

public interface IPortalInformationProvider {
	Vector2 GetPortalPositionByEntityUid( int zEntityUid );
	ePortalType GetPortalTypeByEntityUid( int zEntityUid );
	bool GetPortalExistsByEntityUid( int zEntityUid );
	bool GetPortalExistsByType( ePortalType zType );
	int GetPortalUidByType( ePortalType zType );
	int GetPortalUidByTrafficType( eTrafficType zTrafficType );
	eUserPortalUpgradeType GetUserPortalUpgradeLevelByEntityUid( int zEntityUid );
	bool UserPortalAllowsUniform( eUserUniform zUserUniform );
	bool UserPortalAllowsDevice( eUserDevice zUserDevice );
}
