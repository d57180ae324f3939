// Stand-in for the engine's Component, Behaviour, Transform (plain offsets: a position is the parent's
// position plus the local one, no rotation or scale math) and ScriptableObject.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Rigidbody2D rigidbody2D
		{
			get { return GetComponent<Rigidbody2D>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}

		public void SendMessage(string methodName, object value = null)
		{
			gameObject.SendMessage(methodName, value);
		}

		// OnDisable and OnDestroy for a behaviour that woke, then marked destroyed.
		internal void Bury()
		{
			if (this is Behaviour b && b.awoken && !destroyed)
			{
				if (gameObject.live && b.enabled)
					PlayerLoop.Send(b, "OnDisable");
				PlayerLoop.Send(b, "OnDestroy");
			}
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				if (awoken && gameObject.live && !destroyed)
					PlayerLoop.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}

		internal void Wake()
		{
			if (!gameObject.live || destroyed)
				return;
			if (!awoken)
			{
				awoken = true;
				PlayerLoop.Send(this, "Awake");
			}
			if (on && gameObject.live && !destroyed)
				PlayerLoop.Send(this, "OnEnable");
		}
	}

	public sealed class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform up;
		Vector3 euler;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		public Vector3 localEulerAngles
		{
			get { return euler; }
			set { euler = Deg(value); }
		}

		public Vector3 eulerAngles
		{
			// Sums parent and local Euler angles per axis, which agrees with the engine's rotation
			// composition only for turns about one axis; unlike the engine there is no setter.
			get { return up == null ? euler : Deg(up.eulerAngles + euler); }
		}

		// Angles in [0, 360), as the engine reads them back.
		static Vector3 Deg(Vector3 v)
		{
			return new Vector3((v.x % 360 + 360) % 360, (v.y % 360 + 360) % 360, (v.z % 360 + 360) % 360);
		}

		public void Rotate(Vector3 angles)
		{
			// Adds the angles per axis, whereas the engine composes a quaternion in local space,
			// so results differ once several axes turn.
			localEulerAngles = euler + angles;
		}

		// Keeps the world position, as the engine does.
		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 p = position;
				Attach(value);
				position = p;
				gameObject.Refresh();
			}
		}

		internal void Attach(Transform p)
		{
			if (up != null)
				up.children.Remove(this);
			else
				PlayerLoop.Roots.Remove(gameObject);
			up = p;
			if (p != null)
				p.children.Add(this);
			else if (!gameObject.template)
				PlayerLoop.Roots.Add(gameObject);
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		// A child's name, or a path "a/b" of names below this transform; inactive children included.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
				if ((t = t.children.Find(c => c.name == part)) == null)
					return null;
			return t;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)CreateInstance(typeof(T));
		}

		public static ScriptableObject CreateInstance(Type type)
		{
			// Sends no Awake or OnEnable, unlike the engine, which calls both on a new
			// ScriptableObject.
			return (ScriptableObject)Activator.CreateInstance(type, true);
		}
	}
}
