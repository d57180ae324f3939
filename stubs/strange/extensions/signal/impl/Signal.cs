// Stand-in for StrangeIoC's Signal: listeners called on Dispatch. The game only names its namespace.
using System;

namespace strange.extensions.signal.impl
{
	public class Signal
	{
		private Action listeners = delegate {};

		public void AddListener(Action callback) { listeners += callback; }
		public void RemoveListener(Action callback) { listeners -= callback; }
		public void Dispatch() { listeners(); }
	}
}
