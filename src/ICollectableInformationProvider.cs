using UnityEngine;

/// <summary>
/// Collectable queries keyed by entity uid.
/// </summary>
public interface ICollectableInformationProvider {
	eCollectableType GetCollectableType( int zEntityUid );
	Vector2 GetCollectiblePositionByUid( int zUid );
}
