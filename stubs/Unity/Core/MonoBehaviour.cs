// Stand-in for the engine's MonoBehaviour (Invoke, coroutines), Coroutine, YieldInstruction and
// WaitForSeconds. PlayerLoop ticks them once a frame; they stop when the object is inactive or destroyed.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		readonly List<KeyValuePair<string, double>> invokes = new List<KeyValuePair<string, double>>();
		readonly List<Coroutine> routines = new List<Coroutine>();

		public void Invoke(string methodName, float time)
		{
			invokes.Add(new KeyValuePair<string, double>(methodName, Time.now + time));
		}

		public void CancelInvoke()
		{
			invokes.Clear();
		}

		public void CancelInvoke(string methodName)
		{
			invokes.RemoveAll(i => i.Key == methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Begin(routine, null);
		}

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			MethodInfo m = PlayerLoop.Method(GetType(), methodName);
			object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
			return Begin((IEnumerator)m.Invoke(this, args), methodName);
		}

		Coroutine Begin(IEnumerator routine, string name)
		{
			var c = new Coroutine { routine = routine, name = name };
			routines.Add(c);
			c.Step();
			return c;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in routines)
				if (c.name == methodName)
					c.done = true;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in routines)
				c.done = true;
		}

		internal void Halt()
		{
			StopAllCoroutines();
			CancelInvoke();
		}

		// Due invokes fire, then coroutines whose wait is over resume.
		internal void Tick()
		{
			foreach (var i in invokes.ToArray())
				if (i.Value <= Time.now + PlayerLoop.Eps && invokes.Remove(i) && gameObject.live && !destroyed)
					PlayerLoop.Send(this, i.Key);
			foreach (Coroutine c in routines.ToArray())
				if (!c.done && c.Ready && gameObject.live && !destroyed)
					c.Step();
			routines.RemoveAll(c => c.done);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// What a coroutine yielded decides when it resumes: null or anything else the next frame,
	// WaitForSeconds after that much scaled time, a WWW once done, a Coroutine once finished.
	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal string name;
		internal bool done;
		object wait;
		double until;
		int frame;

		internal void Step()
		{
			try
			{
				done = !routine.MoveNext();
			}
			catch (System.Exception e)
			{
				PlayerLoop.Report(e, "coroutine " + (name ?? routine.GetType().Name));
				done = true;
			}
			if (done)
				return;
			wait = routine.Current;
			frame = PlayerLoop.frame;
			until = Time.now + (wait is WaitForSeconds w ? w.seconds : 0);
		}

		internal bool Ready
		{
			get
			{
				if (frame >= PlayerLoop.frame)
					return false;
				if (wait is WWW www)
					return www.isDone;
				if (wait is Coroutine c)
					return c.done;
				return until <= Time.now + PlayerLoop.Eps;
			}
		}
	}
}
