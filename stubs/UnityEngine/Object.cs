// Stand-in for the engine's Object: name, destroyed-equals-null, Instantiate, Destroy, Find.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private string m_Name = "";
		internal bool m_Destroyed;

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName() { return m_Name; }
		internal virtual void SetName(string zName) { m_Name = zName; }

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		//--------------------------------------------------
		// A destroyed object compares equal to null.
		//--------------------------------------------------
		public static bool operator ==(Object zA, Object zB)
		{
			bool aNull = (object)zA == null || zA.m_Destroyed;
			bool bNull = (object)zB == null || zB.m_Destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(zA, zB);
		}

		public static bool operator !=(Object zA, Object zB)
		{
			return !(zA == zB);
		}

		public static implicit operator bool(Object zObject)
		{
			return zObject != null;
		}

		//--------------------------------------------------
		// Creation and destruction
		//--------------------------------------------------
		public static Object Instantiate(Object zOriginal)
		{
			// A null original throws a NullReferenceException from the copy step in this stub,
			// where the engine throws an ArgumentException.
			return Serializer.Instantiate(zOriginal);
		}

		// Destroyed at the end of the current frame (of the next RunFrame when called between frames).
		public static void Destroy(Object zObject)
		{
			if (zObject != null)
			{
				EngineLoop.s_PendingDestroy.Add(zObject);
			}
		}

		public static void DestroyImmediate(Object zObject)
		{
			if (zObject == null)
			{
				return;
			}
			if (zObject is GameObject)
			{
				EngineLoop.DestroyGameObject((GameObject)zObject);
			}
			else if (zObject is Transform)
			{
				Debug.LogError("Can't destroy Transform component of " + zObject.name);
			}
			else if (zObject is Component)
			{
				EngineLoop.DestroyComponent((Component)zObject);
			}
			else
			{
				zObject.m_Destroyed = true;
			}
		}

		/// <summary>
		/// An empty body: the object is left as it is, unlike the engine, which keeps it alive
		/// through scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object zObject)
		{
		}

		//--------------------------------------------------
		// Active scene objects only: no prefabs, no inactive objects.
		//--------------------------------------------------
		public static T FindObjectOfType<T>() where T : Object
		{
			T[] found = FindObjectsOfType<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> result = new List<T>();
			foreach (GameObject gameObject in EngineLoop.s_Objects)
			{
				if (gameObject.m_Destroyed || !gameObject.m_InScene || !gameObject.activeInHierarchy)
				{
					continue;
				}
				if (gameObject is T)
				{
					result.Add(gameObject as T);
				}
				foreach (Component component in gameObject.m_Components)
				{
					if (component is T)
					{
						result.Add(component as T);
					}
				}
			}
			return result.ToArray();
		}
	}
}
