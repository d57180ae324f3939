// Stand-in for StrangeIoC's Command, EventCommand and CommandBinder: a dispatch of a bound key runs a new command.
using System;
using strange.framework.impl;
using strange.extensions.context.api;
using strange.extensions.injector.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace strange.extensions.command.impl
{
	public class Command
	{
		/// <summary>
		/// Does nothing in this stub; StrangeIoC's base Execute throws, so its commands must
		/// override it.
		/// </summary>
		public virtual void Execute() {}
	}

	public class EventCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public IEvent evt { get; set; }
	}

	public class CommandBinder : Binder
	{
		private InjectionBinder injectionBinder;

		public CommandBinder(InjectionBinder injectionBinder) { this.injectionBinder = injectionBinder; }

		public void Run(IEvent evt)
		{
			Binding b;
			if (!bindings.TryGetValue(evt.type, out b))
				return;
			if (b.once)
				bindings.Remove(evt.type);
			Command command = (Command)Activator.CreateInstance(b.type);
			injectionBinder.Inject(command, evt);
			command.Execute();
		}
	}
}
