/*
 * Sample that builds an event bus from marker events and handlers. It subscribes MailHandler to
 * both events and StockHandler to OrderCreated, then prints each event name with the names of its
 * handler types. The builder's MakeBus returns a Bus that keeps only the subscription manager, and
 * Main reads that manager back through a cast.
 */
using EventBus.Common.Bus;
using EventBus.Interfaces.Bus;
using EventBus.Interfaces.EventHandlers;
using EventBus.Interfaces.Events;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System;
using System.Linq;

namespace EventBus.Sample
{
    public class Program
    {
        public class Connection : IConnectionBus, IEvenBusConnection<Connection> { }
        public class OrderCreated : IEventBase { }
        public class OrderPaid : IEventBase { }
        /// <summary>
        /// Implements the handler interface for both events, so it can be subscribed to each of
        /// them.
        /// </summary>
        public class MailHandler : IEventBaseHandler<OrderCreated>, IEventBaseHandler<OrderPaid> { }
        public class StockHandler : IEventBaseHandler<OrderCreated> { }

        public class Bus : IEventBus
        {
            public ISubscribeManager Subscribe;
        }

        public class Builder : EventBusBuilder<Connection>
        {
            public Builder() : base(new Connection(), NullLoggerFactory.Instance) { }

            protected override IEventBus MakeBus(ISubscribeManager subscribe, IEvenBusConnection<Connection> connection, ILoggerFactory loggerFactory)
            {
                return new Bus { Subscribe = subscribe };
            }
        }

        public static void Main()
        {
            // The cast holds because Build returns whatever MakeBus returns, which here is a Bus.
            var bus = (Bus)new Builder()
                .AddSubscribe<OrderCreated, MailHandler>()
                .AddSubscribe<OrderCreated, StockHandler>()
                .AddSubscribe<OrderPaid, MailHandler>()
                .Build();

            foreach (var name in bus.Subscribe.GetEventsName())
            {
                Console.WriteLine(name + ": " + string.Join(", ", bus.Subscribe.GetEventHandlersTypeForEvent(name).Select(t => t.Name)));
            }
        }
    }
}
