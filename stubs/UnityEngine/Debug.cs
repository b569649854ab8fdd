// Stand-in for the engine's Debug and Gizmos: the log goes to standard output; nothing is drawn.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object zMessage) { Write("", zMessage); }
		/// <summary>
		/// Context ignored here; Unity uses it to highlight the object in the editor.
		/// </summary>
		public static void Log(object zMessage, Object zContext) { Write("", zMessage); }
		public static void LogWarning(object zMessage) { Write("Warning: ", zMessage); }
		public static void LogError(object zMessage) { Write("Error: ", zMessage); }
		public static void LogError(object zMessage, Object zContext) { Write("Error: ", zMessage); }

		public static void DrawLine(Vector3 zStart, Vector3 zEnd)
		{
		}

		private static void Write(string zPrefix, object zMessage)
		{
			Console.Out.WriteLine(zPrefix + (zMessage == null ? "Null" : zMessage.ToString()));
		}
	}

	public static class Gizmos
	{
		public static void DrawWireCube(Vector3 zCenter, Vector3 zSize)
		{
		}
	}
}
