// Stand-in for the engine's Color.
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float zR, float zG, float zB, float zA)
		{
			r = zR;
			g = zG;
			b = zB;
			a = zA;
		}

		public Color(float zR, float zG, float zB) : this(zR, zG, zB, 1f)
		{
		}

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }
		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
		public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
		public static Color blue { get { return new Color(0f, 0f, 1f, 1f); } }

		public static Color Lerp(Color zFrom, Color zTo, float zT)
		{
			zT = Mathf.Clamp01(zT);
			return new Color(zFrom.r + (zTo.r - zFrom.r) * zT, zFrom.g + (zTo.g - zFrom.g) * zT, zFrom.b + (zTo.b - zFrom.b) * zT, zFrom.a + (zTo.a - zFrom.a) * zT);
		}

		public override string ToString()
		{
			return "RGBA(" + r.ToString("F3") + ", " + g.ToString("F3") + ", " + b.ToString("F3") + ", " + a.ToString("F3") + ")";
		}
	}
}
