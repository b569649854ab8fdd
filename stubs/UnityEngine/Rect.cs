// Stand-in for the engine's Rect.
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float zX, float zY, float zWidth, float zHeight)
		{
			x = zX;
			y = zY;
			width = zWidth;
			height = zHeight;
		}

		/// <summary>
		/// These edges are read-only in this stub; in the engine, setting one moves that edge and
		/// keeps the opposite one.
		/// </summary>
		public float xMin { get { return x; } }
		public float xMax { get { return x + width; } }
		public float yMin { get { return y; } }
		public float yMax { get { return y + height; } }
	}
}
