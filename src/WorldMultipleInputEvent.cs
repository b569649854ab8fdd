/*
 * Holds several input positions, given in screen rather than world coordinates.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldMultipleInputEvent {

	public List<Vector2> positionsOnScreen = new List<Vector2>();
	
}
