// Stand-in for the engine's Collider, BoxCollider, Ray and RaycastHit: a box met by a ray, nothing more.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		[SerializeField] private bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		/// <summary>
		/// Non-box colliders never hit here; Unity tests the ray against each collider's own shape.
		/// </summary>
		public virtual bool Raycast(Ray zRay, out RaycastHit zHit, float zMaxDistance)
		{
			zHit = new RaycastHit();
			return false;
		}
	}

	public class BoxCollider : Collider
	{
		[SerializeField] private Vector3 m_Center;
		[SerializeField] private Vector3 m_Size = Vector3.one;

		// The ray against the box in world space (rotation ignored), by slabs.
		public override bool Raycast(Ray zRay, out RaycastHit zHit, float zMaxDistance)
		{
			zHit = new RaycastHit();
			if (!enabled)
			{
				return false;
			}
			Vector3 middle = transform.TransformPoint(m_Center);
			Vector3 half = Vector3.Scale(transform.lossyScale, m_Size) * 0.5f;
			float near = 0f;
			float far = zMaxDistance;
			for (int axis = 0; axis < 3; ++axis)
			{
				float origin = zRay.origin[axis];
				float direction = zRay.direction[axis];
				float low = middle[axis] - Math.Abs(half[axis]);
				float high = middle[axis] + Math.Abs(half[axis]);
				if (direction == 0f)
				{
					if (origin < low || origin > high)
					{
						return false;
					}
					continue;
				}
				float t1 = (low - origin) / direction;
				float t2 = (high - origin) / direction;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far)
				{
					return false;
				}
			}
			zHit.point = zRay.GetPoint(near);
			zHit.distance = near;
			return true;
		}
	}

	public struct Ray
	{
		private Vector3 m_Origin;
		private Vector3 m_Direction;

		public Ray(Vector3 zOrigin, Vector3 zDirection)
		{
			m_Origin = zOrigin;
			m_Direction = zDirection.normalized;
		}

		public Vector3 origin { get { return m_Origin; } }
		public Vector3 direction { get { return m_Direction; } }

		public Vector3 GetPoint(float zDistance)
		{
			return m_Origin + m_Direction * zDistance;
		}
	}

	/// <summary>
	/// Unity's RaycastHit also gives the collider, normal and more; here only point and distance.
	/// </summary>
	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public float distance { get; set; }
	}
}
