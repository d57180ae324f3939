// Stand-in for StrangeIoC's Pool<T>: only named by IPooledCommandBinder; nothing is pooled here.
namespace strange.extensions.pool.impl
{
	public class Pool<T>
	{
	}
}
