/*
 * Converts between in-world 2D positions and NGUI, screen and global spaces; in-world maps to all
 * three, only NGUI and global map back, and screen maps only to global, as a Vector2 rather than
 * Vector3.
 */
using UnityEngine;

public interface IWorldCoordinateSystem {
	Vector2 InWorldToNgui( Vector2 zInWorldPosition );
	Vector2 InWorldToScreen( Vector2 zInWorldPosition );
	Vector3 InWorldToGlobal( Vector2 zInWorldPosition );

    Vector2 InScreenToGlobal(Vector2 zInScreenPosition);

    Vector2 NguiToInWorld( Vector2 zNguiPosition );
	Vector2 GlobalToInWorld( Vector3 zGlobalPosition );
}
