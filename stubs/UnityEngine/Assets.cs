// Stand-in for the engine's asset types TextAsset, Texture, Material and ScriptableObject.
using System;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		[SerializeField] private string m_Text = "";

		public TextAsset()
		{
		}

		public TextAsset(string zText)
		{
			m_Text = zText;
		}

		public string text { get { return m_Text; } }
	}

	/// <summary>
	/// Unlike Unity's Texture, this has no size or sampling settings.
	/// </summary>
	public class Texture : Object
	{
	}

	public class Material : Object
	{
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			T instance = (T)Activator.CreateInstance(typeof(T), true);
			Serializer.FillDefaults(instance, 0);
			return instance;
		}
	}
}
