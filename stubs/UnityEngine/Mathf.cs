// Stand-in for the engine's Mathf.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Rad2Deg = 360f / (PI * 2f);

		public static int Min(int zA, int zB) { return zA < zB ? zA : zB; }
		public static float Min(float zA, float zB) { return zA < zB ? zA : zB; }
		public static float Max(float zA, float zB) { return zA > zB ? zA : zB; }
		public static int Abs(int zValue) { return Math.Abs(zValue); }
		public static float Abs(float zValue) { return Math.Abs(zValue); }
		public static float Sign(float zValue) { return zValue >= 0f ? 1f : -1f; }
		public static float Sin(float zValue) { return (float)Math.Sin(zValue); }
		public static float Cos(float zValue) { return (float)Math.Cos(zValue); }
		public static float Atan2(float zY, float zX) { return (float)Math.Atan2(zY, zX); }
		public static float Sqrt(float zValue) { return (float)Math.Sqrt(zValue); }
		public static int FloorToInt(float zValue) { return (int)Math.Floor(zValue); }
		public static int CeilToInt(float zValue) { return (int)Math.Ceiling(zValue); }
		public static int RoundToInt(float zValue) { return (int)Math.Round(zValue); }

		public static int Clamp(int zValue, int zMin, int zMax)
		{
			return zValue < zMin ? zMin : (zValue > zMax ? zMax : zValue);
		}

		public static float Clamp(float zValue, float zMin, float zMax)
		{
			return zValue < zMin ? zMin : (zValue > zMax ? zMax : zValue);
		}

		public static float Clamp01(float zValue)
		{
			return Clamp(zValue, 0f, 1f);
		}

		public static float Lerp(float zFrom, float zTo, float zT)
		{
			return zFrom + (zTo - zFrom) * Clamp01(zT);
		}
	}
}
