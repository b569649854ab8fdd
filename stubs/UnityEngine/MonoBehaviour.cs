// Stand-in for the engine's MonoBehaviour: the message state and StartCoroutine (messages are sent by EngineLoop).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_OnEnableCalled;
		internal bool m_Started;
		internal List<Coroutine> m_Coroutines = new List<Coroutine>();

		// Runs to the first yield at once; then resumed by the frame loop.
		public Coroutine StartCoroutine(IEnumerator zRoutine)
		{
			Coroutine coroutine = new Coroutine(this, zRoutine);
			m_Coroutines.Add(coroutine);
			EngineLoop.s_Coroutines.Add(coroutine);
			coroutine.Advance();
			return coroutine;
		}

		internal void StopCoroutines()
		{
			foreach (Coroutine coroutine in m_Coroutines.ToArray())
			{
				coroutine.Stop();
			}
		}
	}
}
