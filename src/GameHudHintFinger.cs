/*
 * Moves the finger by setting its local position, with z set to 0 by the Vector2 conversion.
 */
using UnityEngine;

public class GameHudHintFinger : MonoBehaviour {
	public void SetTargetPos(Vector2 pos) {
		this.gameObject.transform.localPosition = pos;
	}
}
