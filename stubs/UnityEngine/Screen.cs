// Stand-in for the engine's Screen: a fixed 1024 x 768 screen at 160 dpi.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static float dpi { get { return 160f; } }
	}
}
