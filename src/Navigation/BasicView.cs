/*
 * Base class for navigation views. Initialize and Remove are empty hooks for subclasses to
 * override, and ChangeView requests a screen change by dispatching CHANGE_VIEW with the target id
 * on the view's own dispatcher.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace Navigation 
{
	public class BasicView : EventView
	{
		public virtual void Initialize()
		{}
		
		public virtual void Remove()
		{}
		
		public void ChangeView (string viewName) 
		{
			dispatcher.Dispatch(NavigationEvent.CHANGE_VIEW, viewName);
		}
		
	}
}
