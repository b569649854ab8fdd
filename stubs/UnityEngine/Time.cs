// Stand-in for the engine's Time: a fixed step of 1/30 s a frame.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return 1f / 30f; } }
		public static float fixedDeltaTime { get { return 1f / 30f; } }
		public static float time { get { return EngineLoop.FrameCount * deltaTime; } }
	}
}
