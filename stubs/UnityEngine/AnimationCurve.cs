// Stand-in for the engine's AnimationCurve and Keyframe: linear between keys, held at the ends; no keys gives 0.
using System;

namespace UnityEngine
{
	[Serializable]
	public class AnimationCurve
	{
		[SerializeField] private Keyframe[] m_Keys;

		public AnimationCurve(params Keyframe[] zKeys)
		{
			m_Keys = zKeys;
		}

		public float Evaluate(float zTime)
		{
			if (m_Keys == null || m_Keys.Length == 0)
			{
				return 0f;
			}
			if (zTime <= m_Keys[0].time)
			{
				return m_Keys[0].value;
			}
			for (int i = 1; i < m_Keys.Length; ++i)
			{
				if (zTime <= m_Keys[i].time)
				{
					Keyframe from = m_Keys[i - 1];
					Keyframe to = m_Keys[i];
					float span = to.time - from.time;
					// Unity curves each segment by its keys' tangents; this Keyframe has none, so
					// segments stay straight.
					return span <= 0f ? to.value : from.value + (to.value - from.value) * (zTime - from.time) / span;
				}
			}
			return m_Keys[m_Keys.Length - 1].value;
		}
	}

	[Serializable]
	public struct Keyframe
	{
		public float time;
		public float value;

		public Keyframe(float zTime, float zValue)
		{
			time = zTime;
			value = zValue;
		}
	}
}
