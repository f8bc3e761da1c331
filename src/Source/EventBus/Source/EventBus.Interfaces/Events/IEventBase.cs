/*
 * Empty marker interface that the generic subscribe methods require of event types.
 */
namespace EventBus.Interfaces.Events
{
    public interface IEventBase
    {
    }
}
