// Stand-in for the engine's GameObject: components, activation, Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_InScene = true;
		private Transform m_Transform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string zName)
		{
			name = zName;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			EngineLoop.s_Objects.Add(this);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }

		//--------------------------------------------------
		// Activation
		//--------------------------------------------------
		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get { return m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.m_GameObject.activeInHierarchy); }
		}

		public void SetActive(bool zValue)
		{
			if (m_ActiveSelf == zValue)
			{
				return;
			}
			bool wasActive = activeInHierarchy;
			m_ActiveSelf = zValue;
			EngineLoop.ActivationChanged(this, wasActive);
		}

		//--------------------------------------------------
		// Components
		//--------------------------------------------------
		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type zType)
		{
			foreach (RequireComponent require in zType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(require.m_Type) == null)
				{
					AddComponent(require.m_Type);
				}
			}
			Component component = (Component)Activator.CreateInstance(zType, true);
			component.m_GameObject = this;
			m_Components.Add(component);
			Serializer.FillDefaults(component, 0);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null && m_InScene)
			{
				EngineLoop.s_Behaviours.Add(behaviour);
				if (!EngineLoop.Building && activeInHierarchy)
				{
					EngineLoop.Wake(behaviour);
				}
			}
			return component;
		}

		public Component GetComponent(Type zType)
		{
			foreach (Component component in m_Components)
			{
				if (zType.IsInstanceOfType(component))
				{
					return component;
				}
			}
			return null;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in m_Components)
			{
				if (component is T)
				{
					return (T)(object)component;
				}
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> result = new List<T>();
			Collect(result, false, false);
			return result.ToArray();
		}

		public T GetComponentInChildren<T>(bool zIncludeInactive)
		{
			T result;
			return Search(zIncludeInactive, out result) ? result : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool zIncludeInactive)
		{
			List<T> result = new List<T>();
			Collect(result, true, zIncludeInactive);
			return result.ToArray();
		}

		// Depth first, this object first; inactive objects (and so their children) skipped unless asked.
		private bool Search<T>(bool zIncludeInactive, out T zResult)
		{
			zResult = default(T);
			if (!zIncludeInactive && !activeInHierarchy)
			{
				return false;
			}
			foreach (Component component in m_Components)
			{
				if (component is T)
				{
					zResult = (T)(object)component;
					return true;
				}
			}
			foreach (Transform child in m_Transform.m_Children)
			{
				if (child.m_GameObject.Search(zIncludeInactive, out zResult))
				{
					return true;
				}
			}
			return false;
		}

		private void Collect<T>(List<T> zResult, bool zChildren, bool zIncludeInactive)
		{
			if (zChildren && !zIncludeInactive && !activeInHierarchy)
			{
				return;
			}
			foreach (Component component in m_Components)
			{
				if (component is T)
				{
					zResult.Add((T)(object)component);
				}
			}
			if (zChildren)
			{
				foreach (Transform child in m_Transform.m_Children)
				{
					child.m_GameObject.Collect(zResult, true, zIncludeInactive);
				}
			}
		}

		//--------------------------------------------------
		// Find: an active scene object by name, or by path ("a/b", "/root/b" from a root).
		//--------------------------------------------------
		public static GameObject Find(string zName)
		{
			bool fromRoot = zName.StartsWith("/");
			string[] parts = zName.TrimStart('/').Split('/');
			foreach (GameObject gameObject in EngineLoop.s_Objects)
			{
				if (gameObject.m_Destroyed || !gameObject.m_InScene || !gameObject.activeInHierarchy)
				{
					continue;
				}
				Transform step = gameObject.m_Transform;
				int i = parts.Length - 1;
				while (i >= 0 && step != null && step.m_GameObject.name == parts[i])
				{
					step = step.m_Parent;
					--i;
				}
				if (i < 0 && (!fromRoot || step == null))
				{
					return gameObject;
				}
			}
			return null;
		}
	}
}
