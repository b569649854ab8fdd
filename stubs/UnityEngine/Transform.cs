// Stand-in for the engine's Transform: the hierarchy, positions and scales (rotation is kept but not applied).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform m_Parent;
		internal List<Transform> m_Children = new List<Transform>();
		private Vector3 m_LocalPosition;
		private Vector3 m_LocalScale = Vector3.one;
		private Vector3 m_LocalEulerAngles;

		//--------------------------------------------------
		// Hierarchy
		//--------------------------------------------------
		// Setting the parent keeps the world position and scale, as the engine does.
		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				if (value == m_Parent)
				{
					return;
				}
				bool wasActive = m_GameObject.activeInHierarchy;
				Vector3 worldPosition = position;
				Vector3 worldScale = lossyScale;
				if (m_Parent != null)
				{
					m_Parent.m_Children.Remove(this);
				}
				m_Parent = value;
				if (value != null)
				{
					value.m_Children.Add(this);
				}
				m_LocalScale = value == null ? worldScale : Divide(worldScale, value.lossyScale);
				position = worldPosition;
				EngineLoop.ActivationChanged(m_GameObject, wasActive);
			}
		}

		public int childCount { get { return m_Children.Count; } }

		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException in this stub, where
		/// the engine throws a UnityException.
		/// </summary>
		public Transform GetChild(int zIndex)
		{
			return m_Children[zIndex];
		}

		//--------------------------------------------------
		// Positions and scales
		//--------------------------------------------------
		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return m_LocalEulerAngles; }
			set { m_LocalEulerAngles = value; }
		}

		public Vector3 lossyScale
		{
			get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
		}

		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}

		public Vector3 TransformPoint(Vector3 zPoint)
		{
			return position + Vector3.Scale(lossyScale, zPoint);
		}

		public Vector3 InverseTransformPoint(Vector3 zPoint)
		{
			return Divide(zPoint - position, lossyScale);
		}

		/// <summary>
		/// This stub adds to the angles with no wrap, where the engine turns the rotation about the
		/// axis and reads the euler angles back in 0 to 360.
		/// </summary>
		public void Rotate(Vector3 zAxis, float zAngle)
		{
			m_LocalEulerAngles += zAxis * zAngle;
		}

		// A zero scale maps to zero rather than to infinity.
		private static Vector3 Divide(Vector3 zA, Vector3 zB)
		{
			return new Vector3(zB.x == 0f ? 0f : zA.x / zB.x, zB.y == 0f ? 0f : zA.y / zB.y, zB.z == 0f ? 0f : zA.z / zB.z);
		}

		internal void CopyLocal(Transform zFrom)
		{
			m_LocalPosition = zFrom.m_LocalPosition;
			m_LocalScale = zFrom.m_LocalScale;
			m_LocalEulerAngles = zFrom.m_LocalEulerAngles;
		}
	}
}
