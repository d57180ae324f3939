/*
 * Forwards END_GAME, with its payload unchanged, from the fake game view's dispatcher to the
 * application bus. The listener is detached when the view is removed.
 */
using UnityEngine;

using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.signal.impl;

public class FakeGameMediator : EventMediator {
	public FakeGameMediator() {}
	
	[Inject]
	public FakeGameView view { get; set; }
	
	
	override public void OnRegister() {
		view.dispatcher.AddListener(Navigation.GameEvent.END_GAME, onEndGame);
		view.Initialize();
	}
	
	override public void OnRemove() {
		view.dispatcher.RemoveListener(Navigation.GameEvent.END_GAME, onEndGame);
		view.Remove();
	}
	
	private void onEndGame(IEvent evt) {		
		dispatcher.Dispatch(Navigation.GameEvent.END_GAME, evt.data);
	}
}
