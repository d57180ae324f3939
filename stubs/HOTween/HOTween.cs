// Stand-in for the HOTween tweening library: HOTween.To moves a Vector3 or float field or property to a value over game time.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public static class HOTween
	{
		private static Updater updater;

		public static void To(object target, float duration, string property, object endValue)
		{
			if (updater == null)
			{
				GameObject go = new GameObject("HOTween");
				Object.DontDestroyOnLoad(go);
				updater = go.AddComponent<Updater>();
			}
			updater.tweens.Add(new Tween(target, duration, property, endValue));
		}

		private class Tween
		{
			const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			object target, from, to;
			FieldInfo field;
			PropertyInfo prop;
			float duration, elapsed;

			public Tween(object target, float duration, string property, object endValue)
			{
				this.target = target;
				this.duration = duration;
				to = endValue;
				field = target.GetType().GetField(property, Flags);
				if (field == null) prop = target.GetType().GetProperty(property, Flags);
				from = field != null ? field.GetValue(target) : prop.GetValue(target);
			}

			// Sets the value for the time passed; true once the end value is reached.
			public bool Step(float dt)
			{
				elapsed += dt;
				float t = duration > 0 ? System.Math.Min(elapsed / duration, 1f) : 1;
				object value;
				if (from is float)
					value = (float)from + ((float)to - (float)from) * t;
				else
					value = (Vector3)from + ((Vector3)to - (Vector3)from) * t;
				if (field != null) field.SetValue(target, value); else prop.SetValue(target, value);
				return t >= 1;
			}
		}

		// The hidden object that drives the tweens each frame.
		private class Updater : MonoBehaviour
		{
			public List<Tween> tweens = new List<Tween>();

			void Update()
			{
				float dt = Time.deltaTime;
				tweens.RemoveAll(t => t.Step(dt));
			}
		}
	}
}
