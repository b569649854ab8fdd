// Stand-in for the engine's Input, Touch and KeyCode: states the host sets. The one pointer is a touch
// screen's finger: while it is down it is touch 0 as well as mouse button 0, as the engine reports them.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		private static HashSet<KeyCode> s_PendingKeys = new HashSet<KeyCode>();
		private static HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
		private static Vector3 s_MousePosition;
		private static bool s_MouseButton;

		public static bool GetKeyDown(KeyCode zKey) { return s_KeysDown.Contains(zKey); }
		public static bool GetMouseButton(int zButton) { return zButton == 0 && s_MouseButton; }
		public static Vector3 mousePosition { get { return s_MousePosition; } }
		public static int touchCount { get { return s_MouseButton ? 1 : 0; } }
		public static Touch[] touches { get { return s_MouseButton ? new Touch[] { new Touch { m_Position = s_MousePosition } } : new Touch[0]; } }
		public static Touch GetTouch(int zIndex) { return touches[zIndex]; }

		// Down during the next RunFrame only.
		public static void SetKeyDown(KeyCode zKey)
		{
			s_PendingKeys.Add(zKey);
		}

		public static void SetMouse(Vector3 zPosition, bool zButtonDown)
		{
			s_MousePosition = zPosition;
			s_MouseButton = zButtonDown;
		}

		internal static void BeginFrame()
		{
			s_KeysDown.UnionWith(s_PendingKeys);
			s_PendingKeys.Clear();
		}

		internal static void EndFrame()
		{
			s_KeysDown.Clear();
		}

		internal static void Clear()
		{
			s_PendingKeys.Clear();
			s_KeysDown.Clear();
			s_MousePosition = Vector3.zero;
			s_MouseButton = false;
		}
	}

	public struct Touch
	{
		internal Vector2 m_Position;

		public Vector2 position { get { return m_Position; } }
	}

	// The keys the game reads, with the engine's values.
	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		Alpha0 = 48,
		Alpha9 = 57,
		Q = 113,
		R = 114,
		W = 119,
		Keypad0 = 256,
		Keypad2 = 258,
		Keypad3 = 259,
		Keypad5 = 261,
		Keypad9 = 265,
		KeypadEnter = 271,
		F4 = 285,
	}
}
