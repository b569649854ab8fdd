/*
 * Carries one input position, given in world coordinates.
 */
using UnityEngine;

public class WorldInputEvent {

	public Vector2 positionInWorld;
	
	public WorldInputEvent(Vector2 zPositionInWorld) {
		positionInWorld = zPositionInWorld;
	}
	
}
