// Stand-in for StrangeIoC's IInstanceProvider: gives the instance bound to a type.
namespace strange.framework.api
{
	public interface IInstanceProvider
	{
		T GetInstance<T>();
	}
}
