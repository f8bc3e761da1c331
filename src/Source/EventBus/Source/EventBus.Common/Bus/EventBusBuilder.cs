/*
 * Collects event-to-handler subscriptions in a subscription manager, then hands that manager, the
 * connection and the logger factory to a subclass that creates the concrete bus. Callers chain
 * AddSubscribe calls and finish with Build; every Build passes the same manager instance.
 */
using EventBus.Interfaces.Bus;
using EventBus.Interfaces.EventHandlers;
using EventBus.Interfaces.Events;
using Microsoft.Extensions.Logging;
using System;

namespace EventBus.Common.Bus
{
    public abstract class EventBusBuilder<I> : IEventBusBuilder where I : IConnectionBus
    {
        protected ISubscribeManager subscribeManager;
        private readonly IEvenBusConnection<I> connection;
        private readonly ILoggerFactory loggerFactory;
        
        public EventBusBuilder(IEvenBusConnection<I> connection, ILoggerFactory loggerFactory)
        {
            subscribeManager = new SubscribeManager();
            this.connection = connection ?? throw new ArgumentNullException("Connection precisa ser informado"); ;
            this.loggerFactory = loggerFactory ?? throw new ArgumentNullException("LoggerFactory precisa ser informado"); ;
        }

        /// <summary>
        /// Lets the caller supply a prebuilt or shared manager instead of starting from a new empty
        /// one.
        /// </summary>
        public EventBusBuilder(IEvenBusConnection<I> connection, ISubscribeManager subscribeManager, ILoggerFactory loggerFactory)
        {
            this.subscribeManager = subscribeManager ?? throw new ArgumentNullException("SubscribeMenager precisa ser informado"); ;
            this.connection = connection ?? throw new ArgumentNullException("Connection precisa ser informado"); ;
            this.loggerFactory = loggerFactory ?? throw new ArgumentNullException("LoggerFactory precisa ser informado"); ;
        }

        /// <summary>
        /// Returns the builder itself so calls chain, e.g. AddSubscribe&lt;A,
        /// HA&gt;().AddSubscribe&lt;B, HB&gt;().Build().
        /// </summary>
        public IEventBusBuilder AddSubscribe<T, TH>() where T : IEventBase where TH : IEventBaseHandler<T>
        {
            subscribeManager.SubscribeEvent<T, TH>();
            return this;
        }

        public IEventBus Build()
        {
            return MakeBus(subscribeManager, connection, loggerFactory);
        }

        /// <summary>
        /// Each subclass decides how a bus is created for its connection type I.
        /// </summary>
        protected abstract IEventBus MakeBus(ISubscribeManager subscribe, IEvenBusConnection<I> connection, ILoggerFactory loggerFactory);
    }
}
