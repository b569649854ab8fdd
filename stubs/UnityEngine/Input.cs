// Stand-in for the engine's Input, Touch and KeyCode: states the host sets. The one pointer is a touch
// screen's finger: while it is down it is touch 0 as well as mouse button 0, as the engine reports them;
// a second finger, down beside it, is touch 1.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		private static HashSet<KeyCode> s_PendingKeys = new HashSet<KeyCode>();
		private static HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
		private static Vector3 s_MousePosition;
		private static bool s_MouseButton;
		private static Vector3? s_SecondTouch;

		public static bool GetKeyDown(KeyCode zKey) { return s_KeysDown.Contains(zKey); }
		public static bool GetMouseButton(int zButton) { return zButton == 0 && s_MouseButton; }
		public static Vector3 mousePosition { get { return s_MousePosition; } }
		public static int touchCount { get { return touches.Length; } }
		public static Touch[] touches
		{
			get
			{
				if (!s_MouseButton)
				{
					return new Touch[0];
				}
				Touch lFirst = new Touch { m_Position = s_MousePosition };
				return s_SecondTouch.HasValue ? new Touch[] { lFirst, new Touch { m_Position = s_SecondTouch.Value } } : new Touch[] { lFirst };
			}
		}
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

		// Null lifts the second finger.
		public static void SetSecondTouch(Vector3? zPosition)
		{
			s_SecondTouch = zPosition;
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
			s_SecondTouch = null;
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
