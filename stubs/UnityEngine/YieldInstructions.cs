// Stand-in for the engine's YieldInstruction, Coroutine, WaitForSeconds, WaitForEndOfFrame and AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float zSeconds)
		{
			m_Seconds = zSeconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_IsDone;

		public bool isDone { get { return m_IsDone; } }
	}

	// A running coroutine: a stack of enumerators (a yielded IEnumerator runs nested) and what it waits for.
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal bool m_Done;
		private Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		private object m_Wait;
		private Coroutine m_Waiter;
		private int m_Frame;
		private float m_Until;

		internal Coroutine(MonoBehaviour zOwner, IEnumerator zRoutine)
		{
			m_Owner = zOwner;
			m_Stack.Push(zRoutine);
		}

		// Null, a WWW or anything else: the next frame (the first frame when yielded between frames); WaitForSeconds: once Time.time reaches its end;
		// AsyncOperation / Coroutine: once done; WaitForEndOfFrame: in the end-of-frame pass.
		internal bool IsReady(bool zEndOfFrame)
		{
			if (m_Wait is WaitForEndOfFrame)
			{
				return zEndOfFrame;
			}
			if (zEndOfFrame || EngineLoop.FrameCount <= m_Frame)
			{
				return false;
			}
			if (m_Wait is WaitForSeconds)
			{
				return Time.time >= m_Until;
			}
			if (m_Wait is AsyncOperation)
			{
				return ((AsyncOperation)m_Wait).isDone;
			}
			if (m_Wait is Coroutine)
			{
				return ((Coroutine)m_Wait).m_Done;
			}
			return true;
		}

		internal void Advance()
		{
			while (!m_Done)
			{
				IEnumerator top = m_Stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogError(e);
					Finish();
					return;
				}
				if (!more)
				{
					m_Stack.Pop();
					if (m_Stack.Count == 0)
					{
						Finish();
					}
					continue;
				}
				if (top.Current is IEnumerator)
				{
					m_Stack.Push((IEnumerator)top.Current);
					continue;
				}
				m_Wait = top.Current;
				m_Frame = EngineLoop.CurrentFrame;
				if (m_Wait is Coroutine)
				{
					((Coroutine)m_Wait).m_Waiter = this;
				}
				if (m_Wait is WaitForSeconds)
				{
					m_Until = Time.time + ((WaitForSeconds)m_Wait).m_Seconds;
				}
				return;
			}
		}

		// A coroutine waiting on this one goes on at once, in the same frame.
		internal void Finish()
		{
			Stop();
			if (m_Waiter != null && !m_Waiter.m_Done)
			{
				m_Waiter.Advance();
			}
		}

		internal void Stop()
		{
			m_Done = true;
			m_Owner.m_Coroutines.Remove(this);
		}
	}
}
