// Stand-in for StrangeIoC's View and EventView: a view registers with the context of the nearest context view above it
// when it wakes, else at its Start (then, failing that, with the first context made), and leaves it when destroyed.
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.mediation.api;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace strange.extensions.mediation.impl
{
	public class View : MonoBehaviour, IView
	{
		private IContext registeredContext;

		protected virtual void Awake() { Register(false); }

		protected virtual void Start() { Register(true); }

		protected virtual void OnDestroy()
		{
			if (registeredContext != null)
				registeredContext.RemoveView(this);
		}

		private void Register(bool last)
		{
			if (registeredContext != null)
				return;
			for (Transform t = transform; t != null && registeredContext == null; t = t.parent)
			{
				ContextView contextView = t.GetComponent<ContextView>();
				if (contextView != null)
					registeredContext = contextView.context;
			}
			if (registeredContext == null && last)
				registeredContext = Context.firstContext;
			if (registeredContext != null)
				registeredContext.AddView(this);
		}
	}

	public class EventView : View
	{
		// Its own dispatcher: an unnamed IEventDispatcher is a new one.
		[Inject]
		public IEventDispatcher dispatcher { get; set; }
	}
}
