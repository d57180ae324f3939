// Stand-in for StrangeIoC's Mediator, EventMediator and MediationBinder: a registered view gets its bound mediator
// component, injected with the view and the context dispatcher; OnRemove when the view goes.
using System;
using System.Collections.Generic;
using UnityEngine;
using strange.framework.impl;
using strange.extensions.context.api;
using strange.extensions.injector.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace strange.extensions.mediation.impl
{
	public class Mediator : MonoBehaviour
	{
		public virtual void OnRegister() {}
		public virtual void OnRemove() {}
	}

	public class EventMediator : Mediator
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }
	}

	public class MediationBinder : Binder
	{
		private InjectionBinder injectionBinder;
		private Dictionary<View, Mediator> mediators = new Dictionary<View, Mediator>();

		public MediationBinder(InjectionBinder injectionBinder) { this.injectionBinder = injectionBinder; }

		public void Add(View view)
		{
			injectionBinder.Inject(view);
			Binding b;
			if (!bindings.TryGetValue(view.GetType(), out b))
				return;
			Mediator mediator = (Mediator)view.gameObject.AddComponent(b.type);
			mediators[view] = mediator;
			injectionBinder.Inject(mediator, view);
			mediator.OnRegister();
		}

		public void Remove(View view)
		{
			Mediator mediator;
			if (mediators.Remove(view, out mediator))
				mediator.OnRemove();
		}
	}
}
