// Stand-in for StrangeIoC's Binder and Binding: a key bound to a type or a value, plus the Once and ToSingleton flags.
using System;
using System.Collections.Generic;

namespace strange.framework.impl
{
	public class Binding
	{
		public Type type;
		public object value;
		public bool once, singleton;

		public Binding To<T>() { type = typeof(T); return this; }
		public Binding To(object o) { value = o; return this; }
		public Binding ToSingleton() { singleton = true; return this; }
		public Binding Once() { once = true; return this; }
	}

	public class Binder
	{
		protected Dictionary<object, Binding> bindings = new Dictionary<object, Binding>();

		public Binding Bind<T>() { return Bind(typeof(T)); }

		// A type key is bound to itself until To says otherwise; a new Bind of a key replaces the old one.
		public Binding Bind(object key) { return bindings[key] = new Binding { type = key as Type }; }
	}
}
