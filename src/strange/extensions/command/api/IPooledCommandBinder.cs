/*
 * Binder that gives a Pool per type and turns pooling on or off.
 */
using strange.extensions.pool.impl;

namespace strange.extensions.command.api
{
	public interface IPooledCommandBinder
	{
		Pool<T> GetPool<T>();
		bool usePooling{ get; set; }
	} 
}
