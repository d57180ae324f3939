// Stand-in for StrangeIoC's InjectionBinder: makes and injects instances; a binding's key is a type or an [Inject] name.
using System;
using System.Reflection;
using strange.framework.impl;
using Binder = strange.framework.impl.Binder;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
	public class InjectionBinder : Binder, IInjectionBinder
	{
		public T GetInstance<T>() { return (T)GetInstance(typeof(T)); }

		public object GetInstance(object key)
		{
			Binding b = bindings[key];
			if (b.value != null)
				return b.value;
			object o = Activator.CreateInstance(b.type);
			if (b.singleton)
				b.value = o;
			Inject(o);
			return o;
		}

		// Sets every [Inject] property; one whose type fits `given` (a command's event, a mediator's view) gets it.
		public void Inject(object target, object given = null)
		{
			foreach (PropertyInfo p in target.GetType().GetProperties())
			{
				InjectAttribute a = p.GetCustomAttribute<InjectAttribute>();
				if (a != null)
					p.SetValue(target, a.name == null && p.PropertyType.IsInstanceOfType(given) ? given : GetInstance(a.name ?? p.PropertyType));
			}
		}
	}
}
