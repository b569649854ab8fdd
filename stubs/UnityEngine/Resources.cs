// Stand-in for the engine's Resources: text files from Application.dataPath/Resources, the prefabs and clips the host registered.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		// TextAsset: the first file <path>.* (name order); anything else: the asset the host registered
		// under the path (a prefab, a blank clip). Null when there is none, as the engine answers.
		public static T Load<T>(string zPath) where T : Object
		{
			if (typeof(T) == typeof(TextAsset))
			{
				string file = Path.Combine(Application.dataPath, "Resources", zPath);
				string folder = Path.GetDirectoryName(file);
				if (!Directory.Exists(folder))
				{
					return null;
				}
				string[] matches = Directory.GetFiles(folder, Path.GetFileName(file) + ".*");
				if (matches.Length == 0)
				{
					return null;
				}
				Array.Sort(matches, StringComparer.Ordinal);
				TextAsset textAsset = new TextAsset(File.ReadAllText(matches[0]));
				textAsset.name = Path.GetFileName(zPath);
				return textAsset as T;
			}
			Object asset;
			return EngineLoop.s_Assets.TryGetValue(zPath, out asset) ? asset as T : null;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation operation = new AsyncOperation();
			operation.m_IsDone = true;
			return operation;
		}

		public static void UnloadAsset(Object zAsset)
		{
		}
	}
}
