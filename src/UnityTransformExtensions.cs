using UnityEngine;

public static class UnityTransformExtensions
{
	/// <summary>
	/// The local position's x and y; z is dropped.
	/// </summary>
	public static Vector2 GetLocalPosition2D(this Transform zTransform)
	{
		Vector3 lLocalPosition = zTransform.localPosition;
		return new Vector2(lLocalPosition.x, lLocalPosition.y);
	}
}
