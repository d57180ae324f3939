/*
 * Triggered either by type parameter or by key, each with data; returns a bool.
 */
namespace strange.extensions.dispatcher.api
{
    public interface ITriggerable
    {
        bool Trigger<T>(object data);
        bool Trigger(object key, object data);
    }
}
