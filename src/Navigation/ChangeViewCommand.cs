/*
 * CHANGE_VIEW (data: a view ID): destroys the view shown before and puts the view's prefab under
 * the context view, named by its ID; StartView gets the bottom popup, every other view loses it.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.command.impl;

namespace Navigation
{
	public class ChangeViewCommand : EventCommand
	{
		private static GameObject currentView;

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject ContextView { get; set; }

		public override void Execute()
		{
			string id = (string)evt.data;

			if (currentView != null)
				Object.Destroy(currentView);

			// parented after Instantiate: the view registers at its Start, so it may change views itself
			currentView = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Navigation/" + id)) as GameObject;
			currentView.name = id;
			currentView.transform.parent = ContextView.transform;

			dispatcher.Dispatch(id == StartView.ID ? NavigationEvent.SET_BOTTOM_POPUP : NavigationEvent.DESTROY_BOTTOM_POPUP);
		}
	}
}
