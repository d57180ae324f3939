// Stand-in for the engine's UnityEngine.Object (destroyed objects compare equal to null, Destroy,
// Instantiate with deep copy of GameObject trees) and the script attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int count;
		int id = ++count;
		internal bool destroyed;

		public virtual string name { get; set; } = "";

		public int GetInstanceID()
		{
			return id;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public override bool Equals(object o)
		{
			// Plain reference equality here, so a destroyed object's Equals(null) is false, while
			// Unity's Equals follows its == and gives true.
			return base.Equals(o);
		}

		public override int GetHashCode()
		{
			return id;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		public static void Destroy(Object obj, float t = 0)
		{
			if (obj)
				PlayerLoop.destroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
		}

		public static void DestroyImmediate(Object obj)
		{
			if (!obj)
				return;
			// A Transform falls to the last branch and is only flagged destroyed, whereas Unity
			// refuses to destroy a Transform and logs an error.
			if (obj is GameObject g)
				g.Kill();
			else if (obj is Component c && !(c is Transform))
			{
				c.gameObject.components.Remove(c);
				c.Bury();
			}
			else
				obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject g = obj as GameObject ?? (obj as Component)?.gameObject;
			if (g != null)
				g.persistent = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject g in PlayerLoop.Roots)
				foreach (Component c in g.GetComponentsInChildren<Component>())
					if (type.IsInstanceOfType(c))
						return c;
			return null;
		}

		internal virtual Object CloneObject()
		{
			Object o = (Object)MemberwiseClone();
			o.id = ++count;
			return o;
		}

		public static Object Instantiate(Object original)
		{
			Object copy;
			// Only a GameObject gets a tree copy; a component gets a shallow copy of itself alone,
			// whereas Unity copies the component's whole object and returns the matching
			// component.
			if (original is GameObject g)
			{
				var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
				var comps = new List<Component>();
				GameObject c = g.Copy(null, map, comps);
				foreach (Component k in comps)
					CopyFields(k, map[k], map);
				c.Release();
				PlayerLoop.Roots.Add(c);
				c.Refresh();
				copy = c;
			}
			else
				copy = original.CloneObject();
			copy.name = original.name + "(Clone)";
			return copy;
		}

		// Instance fields below the engine's own classes; a value that has no copy keeps the fresh one.
		static readonly object Keep = new object();
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(object) && t != typeof(Object) && t != typeof(Component)
				&& t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					object v = CopyValue(f.GetValue(from), map);
					if (v != Keep)
						f.SetValue(to, v);
				}
		}

		// References into the copied tree are remapped; lists, arrays and the game's own data classes are
		// copied; other objects (assets, outside objects) are shared; system objects and delegates are not copied.
		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType)
				return v;
			if (map.TryGetValue(v, out object m))
				return m;
			if (v is Object)
				return v;
			Type t = v.GetType();
			if (v is Array a)
			{
				Array c = (Array)a.Clone();
				map[v] = c;
				for (int i = 0; i < a.Length; i++)
					c.SetValue(CopyValue(a.GetValue(i), map), i);
				return c;
			}
			if (v is IList l && t.IsGenericType)
			{
				IList c = (IList)Activator.CreateInstance(t);
				map[v] = c;
				foreach (object e in l)
					c.Add(CopyValue(e, map));
				return c;
			}
			if (t.Assembly != typeof(Object).Assembly || v is Delegate)
				return Keep;
			object n = t.GetConstructor(Fields, Type.EmptyTypes) != null ? Activator.CreateInstance(t, true)
				: System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			map[v] = n;
			CopyFields(v, n, map);
			return n;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
