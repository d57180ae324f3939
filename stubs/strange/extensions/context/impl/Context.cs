// Stand-in for StrangeIoC's Context, MVCSContext and ContextView.
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.command.impl;
using strange.extensions.injector.impl;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;

namespace strange.extensions.context.impl
{
	public class Context : IContext
	{
		// Views with no context view above them at their Start register here.
		public static IContext firstContext;

		public Context(MonoBehaviour view)
		{
			((IContextView)view).context = this;
			// StrangeIoC's Context also takes the new context as first when the first one's
			// context view is gone, and otherwise passes it to the first one with AddContext. This
			// stub only fills an empty slot and passes nothing on.
			if (firstContext == null)
				firstContext = this;
		}

		public virtual void AddView(object view) {}
		public virtual void RemoveView(object view) {}
	}

	public class MVCSContext : Context
	{
		public InjectionBinder injectionBinder = new InjectionBinder();
		public CommandBinder commandBinder;
		public MediationBinder mediationBinder;
		public EventDispatcher dispatcher = new EventDispatcher();

		public MVCSContext(MonoBehaviour view) : base(view)
		{
			commandBinder = new CommandBinder(injectionBinder);
			mediationBinder = new MediationBinder(injectionBinder);
			dispatcher.commandBinder = commandBinder;
			injectionBinder.Bind(ContextKeys.CONTEXT_VIEW).To(view.gameObject);
			injectionBinder.Bind(ContextKeys.CONTEXT_DISPATCHER).To(dispatcher);
			injectionBinder.Bind<IEventDispatcher>().To<EventDispatcher>();
			mapBindings();
			dispatcher.Dispatch(ContextEvent.START);
		}

		protected virtual void mapBindings() {}

		public override void AddView(object view) { mediationBinder.Add((View)view); }
		public override void RemoveView(object view) { mediationBinder.Remove((View)view); }
	}

	public class ContextView : MonoBehaviour, IContextView
	{
		public IContext context { get; set; }

		protected virtual void OnDestroy()
		{
			if (Context.firstContext == context)
				Context.firstContext = null;
		}
	}
}
