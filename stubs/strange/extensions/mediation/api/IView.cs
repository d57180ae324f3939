// Stand-in for StrangeIoC's IView: marks what registers with a context.
namespace strange.extensions.mediation.api
{
	public interface IView
	{
	}
}
