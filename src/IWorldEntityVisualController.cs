/*
 * Per-entity controller split into logic, visual and depth updates, the first two taking a delta
 * time.
 */
using UnityEngine;

public interface IWorldEntityVisualController {
	void UpdateLogic( float zDeltaTime );
	void UpdateVisuals( float zDeltaTime );
	void UpdateDepth();
}
