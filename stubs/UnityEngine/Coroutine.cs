// Stand-in for the engine's coroutines and the instructions they yield.
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		private IEnumerator m_Routine;
		private object m_Wait;
		private float m_Waited;
		internal bool m_Done;
		private int m_Frame = -1;

		internal Coroutine(IEnumerator routine)
		{
			m_Routine = routine;
		}

		// Resumes the routine once what it yielded is over: null and WaitForEndOfFrame wait one frame,
		// WaitForSeconds counts the frames' time, a Coroutine or AsyncOperation waits until it is done.
		internal void Step()
		{
			if (m_Done || m_Frame == Time.frameCount)
				return;
			m_Frame = Time.frameCount;
			WaitForSeconds seconds = m_Wait as WaitForSeconds;
			if (seconds != null)
			{
				m_Waited += Time.deltaTime;
				if (m_Waited < seconds.m_Seconds - 0.0001f)
					return;
			}
			Coroutine other = m_Wait as Coroutine;
			if (other != null && !other.m_Done)
				return;
			AsyncOperation operation = m_Wait as AsyncOperation;
			if (operation != null && !operation.isDone)
				return;
			m_Waited = 0;
			if (m_Routine.MoveNext())
				m_Wait = m_Routine.Current;
			else
				m_Done = true;
		}
	}
}
