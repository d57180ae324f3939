// Stand-in for the engine's Resources folder: files under <output>/Resources/, found by their path plus
// one extension. Prefabs (.prefab) and scriptable objects (.asset) are JSON (format in COMMON.md);
// a prefab loads as a template outside the scene, which Instantiate copies into it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly string[] extensions = { ".prefab", ".asset", ".txt", ".bytes", ".json", ".png", ".jpg", ".wav", ".ogg" };
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static T Load<T>(string path) where T : Object
		{
			// The file is chosen by extension order before the type is checked, so when a file of
			// another type shares the name this gives null, whereas the engine's typed Load picks
			// the asset of the requested type.
			return Load(path) as T;
		}

		public static Object Load(string path)
		{
			if (cache.TryGetValue(path, out Object o))
				return o;
			string root = Path.Combine(Path.GetDirectoryName(typeof(Resources).Assembly.Location), "Resources", path);
			string file = Array.Find(extensions, e => File.Exists(root + e));
			if (file == null)
				return null;
			file = root + file;
			try
			{
				o = Read(file);
			}
			catch (Exception e)
			{
				Console.Out.WriteLine("Resources: " + file + ": " + e.Message);
				return null;
			}
			if (!(o is GameObject))
				o.name = Path.GetFileName(path);
			return cache[path] = o;
		}

		/// <summary>
		/// Does nothing and the cache keeps every loaded asset, whereas the engine unloads
		/// unreferenced assets and returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets()
		{
		}

		static Object Read(string file)
		{
			byte[] bytes = File.ReadAllBytes(file);
			switch (Path.GetExtension(file))
			{
				case ".prefab":
					var todo = new List<KeyValuePair<Component, JsonElement>>();
					GameObject g = Node(JsonDocument.Parse(bytes).RootElement, null, todo);
					foreach (var p in todo)
						Fill(p.Key, p.Value, g);
					return g;
				case ".asset":
					JsonElement e = JsonDocument.Parse(bytes).RootElement;
					ScriptableObject s = ScriptableObject.CreateInstance(TypeOf(e.GetProperty("type").GetString()));
					Fill(s, e, null);
					return s;
				case ".png":
				case ".jpg":
					var t = new Texture2D(2, 2);
					t.LoadImage(bytes);
					return t;
				case ".wav":
				case ".ogg":
					return new AudioClip(bytes);
				default:
					return new TextAsset(bytes);
			}
		}

		static Type TypeOf(string name)
		{
			Assembly a = typeof(Resources).Assembly;
			return a.GetType(name) ?? a.GetType("UnityEngine." + name) ?? throw new Exception("no type " + name);
		}

		// Builds the tree and adds the components; their fields are set once the whole tree exists.
		static GameObject Node(JsonElement n, Transform parent, List<KeyValuePair<Component, JsonElement>> todo)
		{
			var g = new GameObject(n.GetProperty("name").GetString(), true);
			g.transform.Attach(parent);
			if (n.TryGetProperty("active", out JsonElement v))
				g.active = v.GetBoolean();
			if (n.TryGetProperty("tag", out v))
				g.tag = v.GetString();
			if (n.TryGetProperty("components", out v))
				foreach (JsonElement c in v.EnumerateArray())
					todo.Add(new KeyValuePair<Component, JsonElement>(g.AddComponent(TypeOf(c.GetProperty("type").GetString())), c));
			if (n.TryGetProperty("children", out v))
				foreach (JsonElement c in v.EnumerateArray())
					Node(c, g.transform, todo);
			return g;
		}

		static void Fill(object o, JsonElement e, GameObject root)
		{
			foreach (JsonProperty p in e.EnumerateObject())
				if (p.Name != "type")
					try
					{
						Set(o, p.Name, t => Value(p.Value, t, root));
					}
					catch (Exception x)
					{
						throw new Exception(o.GetType().Name + "." + p.Name + ": " + x.Message);
					}
		}

		// On the instance field of that name (this type or a base type), else on a settable property.
		static void Set(object o, string name, Func<Type, object> value)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, All | BindingFlags.DeclaredOnly);
				if (f != null)
				{
					f.SetValue(o, value(f.FieldType));
					return;
				}
			}
			PropertyInfo p = o.GetType().GetProperty(name, All);
			if (p != null && p.CanWrite)
				p.SetValue(o, value(p.PropertyType));
			else
				Console.Out.WriteLine("Resources: no field " + name + " in " + o.GetType().Name);
		}

		static object Value(JsonElement v, Type t, GameObject root)
		{
			switch (v.ValueKind)
			{
				case JsonValueKind.Null:
					return null;
				case JsonValueKind.True:
				case JsonValueKind.False:
					return v.GetBoolean();
				case JsonValueKind.Number:
					return Convert.ChangeType(v.GetDouble(), t);
				case JsonValueKind.Array:
					if (t == typeof(Vector2))
						return new Vector2(v[0].GetSingle(), v[1].GetSingle());
					if (t == typeof(Vector3))
						return new Vector3(v[0].GetSingle(), v[1].GetSingle(), v.GetArrayLength() > 2 ? v[2].GetSingle() : 0);
					Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
					IList l = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
					foreach (JsonElement x in v.EnumerateArray())
						l.Add(Value(x, et, root));
					if (!t.IsArray)
						return l;
					Array a = Array.CreateInstance(et, l.Count);
					l.CopyTo(a, 0);
					return a;
				case JsonValueKind.Object:
					if (v.TryGetProperty("resource", out JsonElement r))
					{
						Object asset = Load(r.GetString());
						return t.IsInstanceOfType(asset) ? asset : null;
					}
					object o = Activator.CreateInstance(t, true);
					if (t.Name == "EventDelegate" && v.TryGetProperty("method", out JsonElement m))
					{
						// the first behaviour of the target object with a public method of that name
						GameObject g = Ref(v.GetProperty("target").GetString(), root);
						string method = m.GetString();
						MonoBehaviour target = g == null ? null : g.components.Find(c => c is MonoBehaviour
							&& Array.Exists(c.GetType().GetMethods(), x => x.Name == method)) as MonoBehaviour;
						Set(o, "target", _ => target);
						Set(o, "methodName", _ => method);
					}
					else
						Fill(o, v, root);
					return o;
			}
			string s = v.GetString();
			if (s.StartsWith("@") && root != null && t != typeof(string))
			{
				GameObject g = Ref(s, root);
				return g == null || t == typeof(GameObject) ? g : (object)g.GetComponent(t);
			}
			if (t.IsEnum)
				return Enum.Parse(t, s);
			if (t == typeof(Color))
			{
				s = s.TrimStart('#');
				Func<int, float> c = i => i < s.Length ? Convert.ToInt32(s.Substring(i, 2), 16) / 255f : 1;
				return new Color(c(0), c(2), c(4), c(6));
			}
			return s;
		}

		// "@" is the prefab root, "@a/b" a path below it.
		static GameObject Ref(string s, GameObject root)
		{
			if (s == "@")
				return root;
			Transform t = root.transform.Find(s.Substring(1));
			if (t == null)
				Console.Out.WriteLine("Resources: no object " + s + " in " + root.name);
			return t == null ? null : t.gameObject;
		}
	}
}
