/*
 * Context events; START, numbered zero, is the only value.
 */
namespace strange.extensions.context.api
{
	public enum ContextEvent
	{
		START
	}
}
