// Stand-in for the engine's PlayerPrefs, held in memory.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> s_Values = new Dictionary<string, object>();

		public static void SetInt(string zKey, int zValue) { s_Values[zKey] = zValue; }
		public static void SetFloat(string zKey, float zValue) { s_Values[zKey] = zValue; }
		public static void SetString(string zKey, string zValue) { s_Values[zKey] = zValue; }
		public static int GetInt(string zKey, int zDefault) { return Get(zKey, zDefault); }
		public static float GetFloat(string zKey, float zDefault) { return Get(zKey, zDefault); }
		public static string GetString(string zKey, string zDefault) { return Get(zKey, zDefault); }

		private static T Get<T>(string zKey, T zDefault)
		{
			object value;
			return s_Values.TryGetValue(zKey, out value) && value is T ? (T)value : zDefault;
		}

		internal static void Clear()
		{
			s_Values.Clear();
		}
	}
}
