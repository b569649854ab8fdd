// Stand-in for the engine's Resources: text files from Application.dataPath/Resources, registered prefabs, blank clips.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		// TextAsset: the first file <path>.* (name order); GameObject: the prefab the host registered;
		// AudioClip / Texture: a blank placeholder named by the path (there is no art or audio here).
		public static T Load<T>(string zPath) where T : Object
		{
			Type type = typeof(T);
			if (type == typeof(TextAsset))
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
			if (type == typeof(GameObject))
			{
				GameObject prefab;
				return EngineLoop.s_Prefabs.TryGetValue(zPath, out prefab) ? prefab as T : null;
			}
			if (type == typeof(AudioClip) || type == typeof(Texture))
			{
				Object placeholder = (Object)Activator.CreateInstance(type);
				placeholder.name = zPath;
				return placeholder as T;
			}
			return null;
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
