/*
 * Event carrying a type key, its dispatcher target, and a data object.
 */
namespace strange.extensions.dispatcher.eventdispatcher.api
{
    public interface IEvent
    {
        object type { get; set; }
		IEventDispatcher target { get; set; }
		object data { get; set; }
    }
}
