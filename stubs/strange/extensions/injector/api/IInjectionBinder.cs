// Stand-in for StrangeIoC's IInjectionBinder.
using strange.framework.api;

namespace strange.extensions.injector.api
{
	public interface IInjectionBinder : IInstanceProvider
	{
	}
}
