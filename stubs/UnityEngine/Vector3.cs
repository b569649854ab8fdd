// Stand-in for the engine's Vector3.
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float zX, float zY, float zZ)
		{
			x = zX;
			y = zY;
			z = zZ;
		}

		public Vector3(float zX, float zY)
		{
			x = zX;
			y = zY;
			z = 0f;
		}

		public float this[int zIndex]
		{
			// Any index other than 0 or 1 gives z in this stub, unlike Unity, which throws for an
			// index outside 0 to 2.
			get { return zIndex == 0 ? x : (zIndex == 1 ? y : z); }
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }

		public Vector3 normalized
		{
			get
			{
				float length = magnitude;
				return length > 1E-05f ? this / length : zero;
			}
		}

		public static Vector3 Scale(Vector3 zA, Vector3 zB) { return new Vector3(zA.x * zB.x, zA.y * zB.y, zA.z * zB.z); }

		public static Vector3 Lerp(Vector3 zFrom, Vector3 zTo, float zT)
		{
			zT = Mathf.Clamp01(zT);
			return new Vector3(zFrom.x + (zTo.x - zFrom.x) * zT, zFrom.y + (zTo.y - zFrom.y) * zT, zFrom.z + (zTo.z - zFrom.z) * zT);
		}

		public static Vector3 operator +(Vector3 zA, Vector3 zB) { return new Vector3(zA.x + zB.x, zA.y + zB.y, zA.z + zB.z); }
		public static Vector3 operator -(Vector3 zA, Vector3 zB) { return new Vector3(zA.x - zB.x, zA.y - zB.y, zA.z - zB.z); }
		public static Vector3 operator *(Vector3 zA, float zD) { return new Vector3(zA.x * zD, zA.y * zD, zA.z * zD); }
		public static Vector3 operator /(Vector3 zA, float zD) { return new Vector3(zA.x / zD, zA.y / zD, zA.z / zD); }
		public static bool operator ==(Vector3 zA, Vector3 zB) { return (zA - zB).sqrMagnitude < 9.99999944E-11f; }
		public static bool operator !=(Vector3 zA, Vector3 zB) { return !(zA == zB); }

		public override string ToString()
		{
			return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")";
		}
	}
}
