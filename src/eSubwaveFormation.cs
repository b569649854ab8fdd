/*
 * Formations a subwave can take: a central, right or left line.
 */
using UnityEngine;

public enum eSubwaveFormation {
	CENTRAL_LINE,
	RIGHT_LINE,
	LEFT_LINE
}
