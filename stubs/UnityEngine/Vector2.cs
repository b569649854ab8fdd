// Stand-in for the engine's Vector2.
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float zX, float zY)
		{
			x = zX;
			y = zY;
		}

		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public static Vector2 right { get { return new Vector2(1f, 0f); } }
		public static Vector2 up { get { return new Vector2(0f, 1f); } }

		public float sqrMagnitude { get { return x * x + y * y; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }

		public Vector2 normalized
		{
			get
			{
				float length = magnitude;
				return length > 1E-05f ? this / length : zero;
			}
		}

		public static float Distance(Vector2 zA, Vector2 zB) { return (zA - zB).magnitude; }
		public static Vector2 Scale(Vector2 zA, Vector2 zB) { return new Vector2(zA.x * zB.x, zA.y * zB.y); }

		public static Vector2 Lerp(Vector2 zFrom, Vector2 zTo, float zT)
		{
			zT = Mathf.Clamp01(zT);
			return new Vector2(zFrom.x + (zTo.x - zFrom.x) * zT, zFrom.y + (zTo.y - zFrom.y) * zT);
		}

		public static Vector2 operator +(Vector2 zA, Vector2 zB) { return new Vector2(zA.x + zB.x, zA.y + zB.y); }
		public static Vector2 operator -(Vector2 zA, Vector2 zB) { return new Vector2(zA.x - zB.x, zA.y - zB.y); }
		public static Vector2 operator -(Vector2 zA) { return new Vector2(-zA.x, -zA.y); }
		public static Vector2 operator *(Vector2 zA, float zD) { return new Vector2(zA.x * zD, zA.y * zD); }
		public static Vector2 operator *(float zD, Vector2 zA) { return new Vector2(zA.x * zD, zA.y * zD); }
		public static Vector2 operator /(Vector2 zA, float zD) { return new Vector2(zA.x / zD, zA.y / zD); }
		public static bool operator ==(Vector2 zA, Vector2 zB) { return (zA - zB).sqrMagnitude < 9.99999944E-11f; }
		public static bool operator !=(Vector2 zA, Vector2 zB) { return !(zA == zB); }

		public static implicit operator Vector2(Vector3 zV) { return new Vector2(zV.x, zV.y); }
		public static implicit operator Vector3(Vector2 zV) { return new Vector3(zV.x, zV.y, 0f); }

		public override string ToString()
		{
			return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ")";
		}
	}
}
