// Stand-in for StrangeIoC's IContext: views register with their context and leave it.
namespace strange.extensions.context.api
{
	public interface IContext
	{
		void AddView(object view);
		void RemoveView(object view);
	}
}
