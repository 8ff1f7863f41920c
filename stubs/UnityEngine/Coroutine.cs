// Stand-in for Unity's coroutine types (UnityEngine): YieldInstruction, Coroutine, WaitForSeconds, WaitForEndOfFrame,
// AsyncOperation. A Coroutine steps its IEnumerator once per frame and waits on what it yields.
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		/// <summary>
		/// Starts done, so yielding one never waits; Unity's is done only when its work ends.
		/// </summary>
		public bool isDone { get; internal set; } = true;
		/// <summary>
		/// Only 0 or 1 here; Unity reports partial progress while loading.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal IEnumerator routine;
		internal bool done;
		object waitingOn;
		float resumeAt;
		int steppedFrame = -1;

		internal bool Runs(IEnumerator r) { return routine == r; }

		internal bool Ready(bool endOfFrame)
		{
			if (endOfFrame) return waitingOn is WaitForEndOfFrame;
			if (steppedFrame == Time.frameCount || waitingOn is WaitForEndOfFrame) return false;
			switch (waitingOn)
			{
				case WaitForSeconds _: return Time.time >= resumeAt;
				case Coroutine c: return c.done;
				case WWW w: return w.isDone;
				case AsyncOperation op: return op.isDone;
				default: return true;
			}
		}

		internal void Step()
		{
			steppedFrame = Time.frameCount;
			bool more;
			try { more = routine.MoveNext(); }
			catch (System.Exception e) { Debug.LogException(e); more = false; }
			if (!more) { done = true; return; }
			waitingOn = routine.Current;
			if (waitingOn is WaitForSeconds w) resumeAt = Time.time + w.seconds;
			else if (waitingOn is IEnumerator nested) waitingOn = owner.StartCoroutine(nested);
		}
	}
}
