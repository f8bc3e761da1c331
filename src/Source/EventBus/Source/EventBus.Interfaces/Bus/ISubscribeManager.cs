/*
 * Registry contract for event subscriptions, keyed by event name. It looks up handler types, the
 * event type and whether an event exists, and it subscribes or unsubscribes through either generic
 * or Type-based overloads.
 */
using EventBus.Interfaces.EventHandlers;
using EventBus.Interfaces.Events;
using System;
using System.Collections.Generic;

namespace EventBus.Interfaces.Bus
{
    public interface ISubscribeManager
    {
        IEnumerable<Type> GetEventHandlersTypeForEvent(string eventName);

        IEnumerable<string> GetEventsName();

        Type GetEventType(string eventName);

        bool HasEvent(string eventName);

        void SubscribeEvent<T, TH>() where TH : IEventBaseHandler<T> where T : IEventBase;

        void SubscribeEvent(Type eventType, Type eventTypeHandler);

        void UnsubscribeEvent<T>();

        void UnsubscribeEvent(Type eventType);
    }
}
