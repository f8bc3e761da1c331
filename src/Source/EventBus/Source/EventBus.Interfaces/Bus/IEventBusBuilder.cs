/*
 * Fluent builder contract: AddSubscribe returns the builder for chaining, and Build produces the
 * bus.
 */
using EventBus.Interfaces.EventHandlers;
using EventBus.Interfaces.Events;

namespace EventBus.Interfaces.Bus
{
    public interface IEventBusBuilder
    {
        IEventBusBuilder AddSubscribe<T, TH>() where T : IEventBase where TH : IEventBaseHandler<T>;

        IEventBus Build();
    }
}
