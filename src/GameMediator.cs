/*
 * Starts a game session on registration and relays the game view's navigation and END_GAME events,
 * payloads included, to the application bus.
 */
using UnityEngine;

using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.signal.impl;

public class GameMediator : EventMediator {
	public GameMediator() {}
	
	[Inject]
	public GameView view { get; set; }
	
	
	override public void OnRegister() {
		// Unused assets are released, and START_GAME is announced, before view.Initialize runs.
		// With synchronous dispatch, START_GAME handlers therefore run while the view is still
		// uninitialized.
		Resources.UnloadUnusedAssets();
		dispatcher.Dispatch(Navigation.GameEvent.START_GAME);
		view.dispatcher.AddListener(NavigationEvent.CHANGE_VIEW, onChangeView);
		view.dispatcher.AddListener(Navigation.GameEvent.END_GAME, onEndGame);
		view.Initialize();
	}
	
	override public void OnRemove() {
		view.dispatcher.RemoveListener(NavigationEvent.CHANGE_VIEW, onChangeView);
		view.dispatcher.RemoveListener(Navigation.GameEvent.END_GAME, onEndGame);
	
		view.Remove();
	}
	
	private void onChangeView(IEvent evt) {
		dispatcher.Dispatch(NavigationEvent.CHANGE_VIEW, evt.data);
	}
	
	private void onEndGame(IEvent evt) {		
		dispatcher.Dispatch(Navigation.GameEvent.END_GAME, evt.data);
	}
}
