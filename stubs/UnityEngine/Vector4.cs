// Stand-in for the engine's Vector4.
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Vector4
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Vector4(float zX, float zY, float zZ, float zW)
		{
			x = zX;
			y = zY;
			z = zZ;
			w = zW;
		}

		public Vector4(float zX, float zY) : this(zX, zY, 0f, 0f)
		{
		}
	}
}
