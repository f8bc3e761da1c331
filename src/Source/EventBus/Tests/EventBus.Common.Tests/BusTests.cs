/*
 * Exercises SubscribeManager and EventBusBuilder with empty marker events and handlers, starting
 * each test from fresh fields because xUnit creates a new class instance per test. The manager
 * tests pin down handler order, de-duplication, lookup by short type name and quiet unsubscribes.
 * The builder tests use a subclass that records what Build passes to MakeBus and returns itself.
 * This lets them check both the arguments and the returned bus, and also that null constructor
 * arguments are rejected.
 */
using EventBus.Common.Bus;
using EventBus.Interfaces.Bus;
using EventBus.Interfaces.EventHandlers;
using EventBus.Interfaces.Events;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System;
using Xunit;

namespace EventBus.Common.Tests
{
    public class BusTests
    {
        public class Created : IEventBase { }
        public class Log : IEventBaseHandler<Created> { }
        public class Mail : IEventBaseHandler<Created> { }
        /// <summary>
        /// Nested type with the same short name as Created, used to make the name lookup ambiguous.
        /// </summary>
        public class Other { public class Created : IEventBase { } }
        public class Connection : IConnectionBus, IEvenBusConnection<Connection> { }

        /// <summary>
        /// Acts as its own bus, so MakeBus can return this and Build's result can be checked with
        /// Assert.Same.
        /// </summary>
        public class Builder : EventBusBuilder<Connection>, IEventBus
        {
            public object[] Made;

            public Builder(Connection c, ISubscribeManager s, ILoggerFactory f) : base(c, s, f) { }

            public Builder(Connection c, ILoggerFactory f) : base(c, f) { }

            protected override IEventBus MakeBus(ISubscribeManager s, IEvenBusConnection<Connection> c, ILoggerFactory f)
            {
                // Captures the manager, connection and factory in argument order for the
                // assertions in the builder test.
                Made = new object[] { s, c, f };
                return this;
            }
        }

        private readonly SubscribeManager manager = new SubscribeManager();
        private readonly Connection connection = new Connection();
        private readonly ILoggerFactory factory = NullLoggerFactory.Instance;

        [Fact]
        public void SubscribeListsEachHandlerOnce()
        {
            manager.SubscribeEvent<Created, Log>();
            manager.SubscribeEvent(typeof(Created), typeof(Mail));
            // Repeating Log must not add it a second time: the expected list has Log once, before
            // Mail.
            manager.SubscribeEvent<Created, Log>();
            Assert.Equal(new[] { typeof(Log), typeof(Mail) }, manager.GetEventHandlersTypeForEvent("Created"));
        }

        [Fact]
        public void LookUpByEventName()
        {
            manager.SubscribeEvent<Created, Log>();
            Assert.Equal(new[] { "Created" }, manager.GetEventsName());
            Assert.True(manager.HasEvent("Created"));
            Assert.False(manager.HasEvent("Removed"));
            Assert.Equal(typeof(Created), manager.GetEventType("Created"));
            Assert.Null(manager.GetEventType("Removed"));
            manager.SubscribeEvent(typeof(Other.Created), typeof(Log));
            // Two event types now share the name Created, so the single-type lookup throws instead
            // of choosing one.
            Assert.Throws<InvalidOperationException>(() => manager.GetEventType("Created"));
        }

        [Fact]
        public void UnsubscribeDropsEventAndPassesOverUnknown()
        {
            manager.SubscribeEvent<Created, Log>();
            manager.UnsubscribeEvent<Created>();
            // Created is already removed, so this second call checks that an unknown event is
            // passed over without throwing.
            manager.UnsubscribeEvent(typeof(Created));
            Assert.Empty(manager.GetEventsName());
        }

        [Fact]
        public void BuildHandsSubscriptionsConnectionAndLoggerFactoryToMakeBus()
        {
            var builder = new Builder(connection, factory);
            Assert.Same(builder, builder.AddSubscribe<Created, Log>().AddSubscribe<Created, Mail>().Build());
            var made = (ISubscribeManager)builder.Made[0];
            Assert.Equal(new[] { typeof(Log), typeof(Mail) }, made.GetEventHandlersTypeForEvent("Created"));
            Assert.Equal(new object[] { made, connection, factory }, builder.Made);
            // With a manager supplied by the caller, AddSubscribe writes directly into that
            // manager rather than into one the builder owns.
            new Builder(connection, manager, factory).AddSubscribe<Created, Log>();
            Assert.True(manager.HasEvent("Created"));
        }

        [Fact]
        public void NullArgumentsThrow()
        {
            Assert.Throws<ArgumentNullException>(() => new Builder(null, factory));
            Assert.Throws<ArgumentNullException>(() => new Builder(connection, null));
            Assert.Throws<ArgumentNullException>(() => new Builder(connection, null, factory));
        }
    }
}
