// Stand-in for the engine's Screen: a fixed 1280 x 720 screen at 160 dpi, a phone's shape (wider than
// the 2048 x 1536 backgrounds, so the fitted world scrolls up and down).
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static float dpi { get { return 160f; } }
	}
}
