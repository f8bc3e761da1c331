/*
 * Empty marker interface for the bus object that builders produce.
 */
namespace EventBus.Interfaces.Bus
{
    public interface IEventBus
    {
    }
}
