/*
 * Empty marker interface that a handler implements once for each event type it handles.
 */
using EventBus.Interfaces.Events;

namespace EventBus.Interfaces.EventHandlers
{
    public interface IEventBaseHandler<T> where T : IEventBase
    {
    }
}
