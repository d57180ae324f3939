// Stand-in for the engine's GameObject: a named node with components, an active flag and a place in
// the scene (PlayerLoop.Roots) or, for a loaded prefab, outside it as a template that gets no messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, live, template, persistent;

		/// <summary>
		/// Any string is accepted here, whereas the engine throws when a tag that is not defined in
		/// the project is assigned.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool template)
		{
			this.name = name;
			this.template = template;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (!template)
			{
				PlayerLoop.Roots.Add(this);
				live = true;
			}
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public Rigidbody2D rigidbody2D
		{
			get { return GetComponent<Rigidbody2D>(); }
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			Refresh();
		}

		// Wakes or disables behaviours whose object has just become active or inactive in the scene.
		internal void Refresh()
		{
			if (template || destroyed)
				return;
			bool now = activeInHierarchy;
			if (now != live)
			{
				live = now;
				foreach (Component c in components.ToArray())
					if (c is Behaviour b)
					{
						if (now)
							b.Wake();
						else if (b.awoken && !b.destroyed)
						{
							if (b.enabled)
								PlayerLoop.Send(b, "OnDisable");
							(b as MonoBehaviour)?.Halt();
						}
					}
			}
			foreach (Transform t in transform.children.ToArray())
				t.gameObject.Refresh();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// RequireComponent attributes are ignored here, whereas the engine also adds each
		/// component that a RequireComponent on the type names.
		/// </summary>
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			(c as Behaviour)?.Wake();
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T[] GetComponents<T>()
		{
			var l = new List<T>();
			foreach (Component c in components)
				if (c is T t)
					l.Add(t);
			return l.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] a = GetComponentsInChildren<T>();
			return a.Length > 0 ? a[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var l = new List<T>();
			Collect(l, includeInactive);
			return l.ToArray();
		}

		void Collect<T>(List<T> l, bool all)
		{
			if (!all && !activeInHierarchy)
				return;
			foreach (Component c in components)
				if (c is T t)
					l.Add(t);
			foreach (Transform t in transform.children)
				t.gameObject.Collect(l, all);
		}

		// A name, or a path "a/b" starting at any active object ("/a/b": at a root); active objects only.
		public static GameObject Find(string name)
		{
			bool rooted = name.StartsWith("/");
			string[] p = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (GameObject r in PlayerLoop.Roots.ToArray())
				foreach (Transform t in r.GetComponentsInChildren<Transform>())
					if (t.name == p[0] && (!rooted || t.parent == null))
					{
						Transform f = p.Length > 1 ? t.Find(p[1]) : t;
						if (f != null && f.gameObject.activeInHierarchy)
							return f.gameObject;
					}
			return null;
		}

		// To every component, disabled ones included; a method with no parameter is called without the value.
		public void SendMessage(string methodName, object value = null)
		{
			// A component without the method is skipped silently, whereas the engine's default
			// RequireReceiver option logs an error when no component receives the message.
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
					PlayerLoop.Send(c, methodName, value);
		}

		internal void Kill()
		{
			Bury();
			if (transform.parent != null)
				transform.parent.children.Remove(transform);
			else
				PlayerLoop.Roots.Remove(this);
		}

		void Bury()
		{
			foreach (Component c in components.ToArray())
				c.Bury();
			foreach (Transform t in transform.children.ToArray())
				t.gameObject.Bury();
			live = false;
			destroyed = true;
		}

		// The template copy of this tree for Instantiate; components are fresh, their fields set later.
		internal GameObject Copy(Transform parent, Dictionary<object, object> map, List<Component> comps)
		{
			var c = new GameObject(name, true) { tag = tag, active = active };
			c.transform.Attach(parent);
			c.transform.localPosition = transform.localPosition;
			c.transform.localEulerAngles = transform.localEulerAngles;
			c.transform.localScale = transform.localScale;
			map[this] = c;
			map[transform] = c.transform;
			foreach (Component k in components)
				if (!(k is Transform))
				{
					Component n = (Component)Activator.CreateInstance(k.GetType(), true);
					n.gameObject = c;
					if (k is Behaviour b)
						((Behaviour)n).enabled = b.enabled;
					c.components.Add(n);
					map[k] = n;
					comps.Add(k);
				}
			foreach (Transform t in transform.children)
				t.gameObject.Copy(c.transform, map, comps);
			return c;
		}

		internal void Release()
		{
			template = false;
			foreach (Transform t in transform.children)
				t.gameObject.Release();
		}
	}
}
