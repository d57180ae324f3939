/*
 * Holds triggerable targets that can be added or removed, and reports how many there are.
 */
namespace strange.extensions.dispatcher.api
{
    public interface ITriggerProvider
    {
        void AddTriggerable(ITriggerable target);
        void RemoveTriggerable(ITriggerable target);
        int Triggerables { get; }
    }
}
