// Stand-in for the engine's Component: its GameObject, transform and the component look-ups.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Unity's Component also has tag, GetComponents, GetComponentInParent and SendMessage; this
	/// stub lacks them.
	/// </summary>
	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public Collider collider { get { return m_GameObject.GetComponent<Collider>(); } }

		internal override string GetName() { return m_GameObject.name; }
		internal override void SetName(string zName) { m_GameObject.name = zName; }

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool zIncludeInactive) { return m_GameObject.GetComponentInChildren<T>(zIncludeInactive); }
		public T[] GetComponentsInChildren<T>(bool zIncludeInactive) { return m_GameObject.GetComponentsInChildren<T>(zIncludeInactive); }
	}
}
