// Stand-in for the engine's Random, on System.Random.
namespace UnityEngine
{
	public static class Random
	{
		private static System.Random s_Random = new System.Random();
		public static float value { get { return (float)s_Random.NextDouble(); } }

		// The max is excluded; an empty range gives the min.
		public static int Range(int zMin, int zMax)
		{
			return zMax > zMin ? s_Random.Next(zMin, zMax) : zMin;
		}

		public static float Range(float zMin, float zMax)
		{
			return zMin + (float)s_Random.NextDouble() * (zMax - zMin);
		}
	}
}
