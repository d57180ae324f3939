// Stand-in for the engine's player loop, Time and Input: frames run the engine's messages by name
// (reflection, any visibility, most-derived first) on the scene under Roots; exceptions are printed.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public const float FrameDelta = 0.05f;
		internal const double Eps = 1e-4;
		internal static int frame;
		internal static Vector2? TapPoint;
		internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly List<Action> posts = new List<Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static List<GameObject> Roots { get; } = new List<GameObject>();
		public static List<string> LastGui { get; } = new List<string>();

		public static void Frame()
		{
			frame++;
			Action[] queued = posts.ToArray();
			posts.Clear();
			foreach (Action a in queued)
				if (!(a.Target is Object o) || o)
					Guard(a, "posted " + a.Method.Name);
			for (bool again = true; again;)
			{
				again = false;
				foreach (Behaviour b in Live())
					if (!b.started && b.enabled && b.gameObject.live && !b.destroyed)
					{
						b.started = again = true;
						Send(b, "Start");
					}
			}
			// FixedUpdate runs once per frame, whereas the engine runs it zero or more times per
			// frame at a fixed time step.
			Each("FixedUpdate");
			Each("Update");
			foreach (Behaviour b in Live())
				(b as MonoBehaviour)?.Tick();
			LastGui.Clear();
			// OnGUI runs once per frame here, whereas the engine calls it several times per frame,
			// once per GUI event such as layout and repaint.
			Each("OnGUI");
			for (int i; (i = destroys.FindIndex(d => d.Value <= Time.now + Eps)) >= 0;)
			{
				Object o = destroys[i].Key;
				destroys.RemoveAt(i);
				Object.DestroyImmediate(o);
			}
			Time.now += FrameDelta * Time.timeScale;
			TapPoint = null;
		}

		// Frames until that much game time has passed (a frame counts FrameDelta while time is stopped).
		public static void Wait(float seconds)
		{
			for (double t = 0; t < seconds - Eps;)
			{
				var watch = Stopwatch.StartNew();
				while (WWW.InFlight > 0 && watch.ElapsedMilliseconds < 3000)
					Thread.Sleep(2);
				double before = Time.now;
				Frame();
				t += Time.now > before ? Time.now - before : FrameDelta;
			}
		}

		public static void Post(Action a)
		{
			posts.Add(a);
		}

		public static void UnitySendMessage(string objectName, string method, string arg)
		{
			Post(() =>
			{
				GameObject g = GameObject.Find(objectName);
				if (g == null)
					Console.Out.WriteLine("UnitySendMessage: no object " + objectName + " for " + method);
				else
					g.SendMessage(method, arg);
			});
		}

		public static void Tap(float guiX, float guiY)
		{
			TapPoint = new Vector2(guiX, guiY);
			Input.mousePosition = new Vector3(guiX, Screen.height - guiY, 0);
		}

		public static void ApplicationPause(bool paused)
		{
			foreach (Behaviour b in Live())
				if (b.enabled)
					Send(b, "OnApplicationPause", paused);
		}

		public static void Reset()
		{
			foreach (GameObject g in Roots.ToArray())
				if (!g.persistent)
					Object.DestroyImmediate(g);
			posts.Clear();
			destroys.Clear();
			TapPoint = null;
		}

		// Every behaviour of the active objects, in tree order.
		static List<Behaviour> Live()
		{
			var l = new List<Behaviour>();
			foreach (GameObject g in Roots.ToArray())
				l.AddRange(g.GetComponentsInChildren<Behaviour>());
			return l;
		}

		static void Each(string message)
		{
			foreach (Behaviour b in Live())
				if (b.started && b.enabled && b.gameObject.live && !b.destroyed)
					Send(b, message);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = Array.Find(t.GetMethods(all), x => x.Name == name);
				methods[(type, name)] = m;
			}
			return m;
		}

		internal static void Send(Component target, string message, object arg = null)
		{
			MethodInfo m = Method(target.GetType(), message);
			if (m != null)
				Guard(() => m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }),
					target.GetType().Name + "." + message);
		}

		static void Guard(Action a, string where)
		{
			try
			{
				a();
			}
			catch (Exception e)
			{
				Report(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e, where);
			}
		}

		internal static void Report(Exception e, string where)
		{
			MethodBase site = e.TargetSite;
			Console.Out.WriteLine(e.GetType().Name + ": " + e.Message + " (thrown by "
				+ (site == null ? "?" : site.DeclaringType?.Name + "." + site.Name) + ", in " + where + ")");
		}
	}

	public static class Time
	{
		internal static double now;

		public static float time
		{
			get { return (float)now; }
		}

		public static float fixedTime
		{
			// Equals time here, whereas the engine's fixedTime advances in fixed-step increments.
			get { return (float)now; }
		}

		public static float deltaTime
		{
			// A constant step scaled by timeScale, whereas the engine measures each frame's real
			// duration.
			get { return PlayerLoop.FrameDelta * timeScale; }
		}

		public static float timeScale { get; set; } = 1;
	}

	// The host's tap: pressed and released within the frame that follows it.
	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && PlayerLoop.TapPoint != null;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return GetMouseButtonDown(button);
		}

		public static bool GetMouseButton(int button)
		{
			return GetMouseButtonDown(button);
		}
	}
}
