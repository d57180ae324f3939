// Stand-in for StrangeIoC's EventDispatcher and its event (TmEvent).
using System;
using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace strange.extensions.dispatcher.eventdispatcher.impl
{
	public class TmEvent : IEvent
	{
		public object type { get; set; }
		public IEventDispatcher target { get; set; }
		public object data { get; set; }
	}

	public class EventDispatcher : IEventDispatcher
	{
		// Set on the context's dispatcher only: its dispatches run the bound commands first.
		public CommandBinder commandBinder;

		private Dictionary<object, List<Delegate>> listeners = new Dictionary<object, List<Delegate>>();

		public void AddListener(object evt, EventCallback callback) { Add(evt, callback); }
		public void AddListener(object evt, EmptyCallback callback) { Add(evt, callback); }
		public void RemoveListener(object evt, EventCallback callback) { Remove(evt, callback); }
		public void RemoveListener(object evt, EmptyCallback callback) { Remove(evt, callback); }

		private void Add(object evt, Delegate callback)
		{
			if (!listeners.ContainsKey(evt))
				listeners[evt] = new List<Delegate>();
			listeners[evt].Add(callback);
		}

		private void Remove(object evt, Delegate callback)
		{
			if (listeners.ContainsKey(evt))
				listeners[evt].Remove(callback);
		}

		public void Dispatch(object eventType) { Dispatch(eventType, null); }

		public void Dispatch(object eventType, object data)
		{
			// Always wraps data in a new TmEvent; StrangeIoC's dispatcher uses data that already
			// is an IEvent as the event itself.
			TmEvent e = new TmEvent { type = eventType, target = this, data = data };
			if (commandBinder != null)
				commandBinder.Run(e);
			if (!listeners.ContainsKey(eventType))
				return;
			// A copy: listeners may add or remove listeners while it runs.
			foreach (Delegate callback in listeners[eventType].ToArray())
			{
				if (callback is EmptyCallback)
					((EmptyCallback)callback)();
				else
					((EventCallback)callback)(e);
			}
		}
	}
}
