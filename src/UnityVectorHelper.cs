using UnityEngine;

public static class UnityVectorHelper
{
	/// <summary>
	/// The signed angle in radians that turns zFrom onto zTo, anticlockwise positive, from -PI to
	/// PI; lengths do not matter. E.g. right to up is PI / 2, right to down is -PI / 2.
	/// </summary>
	public static float AngleFromTo(Vector2 zFrom, Vector2 zTo)
	{
		float lCross = zFrom.x * zTo.y - zFrom.y * zTo.x;
		float lDot = zFrom.x * zTo.x + zFrom.y * zTo.y;
		return Mathf.Atan2(lCross, lDot);
	}

	/// <summary>
	/// Whether the point lies inside or on the ellipse around the centre that is zRadius wide each
	/// side and zRadius * zYScale tall each side. E.g. radius 10 and y scale 0.5 reach (10, 0)
	/// and (0, 5).
	/// </summary>
	public static bool ArePointsWithinEllipticalRange(Vector2 zCentre, float zRadius, float zYScale, Vector2 zPoint)
	{
		float lX = zPoint.x - zCentre.x;
		float lY = (zPoint.y - zCentre.y) / zYScale;
		return lX * lX + lY * lY <= zRadius * zRadius;
	}
}
