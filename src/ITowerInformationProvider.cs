/*
 * Read-only lookups for towers and tower sockets. Tower queries are keyed by entity UID; a socket
 * has an entity UID and a separate socket id, and GetSocketId converts the first into the second.
 */
using System.Collections.Generic;
using UnityEngine;

public interface ITowerInformationProvider {
	bool TowerExists( int zEntityUid );
	Vector2 GetTowerPositionByEntityUid( int zEntityUid );
	eTowerType GetTowerTypeByEntityUid( int zEntityUid );
	bool GetTowerTargettingUpgradeStatusByEntityUid( int zEntityUid );
	List<eTowerUpgradeType> GetTowerUpgrades( int zEntityUid );
}

public interface ITowerSocketInformationProvider {
	eTowerSocketState GetSocketStateWithEntityUid( int zSocketUid );
	eTowerSocketType GetSocketType( int zEntityUid );
	Vector2 GetSocketPositionByEntityUid( int zEntityUid );
	Vector2 GetSocketPositionBySocketId( int zSocketId );
	int GetSocketId( int zEntityUid );
	/// <summary>
	/// Returns 3D positions, while the other socket position lookups return Vector2.
	/// </summary>
	List<Vector3> GetSocketPositions();
}
