/*
 * Keeps an in-memory map from event type to the handler types registered for it, and answers
 * lookups by the event's short type name (Type.Name, without namespace). Subscribing creates the
 * event entry on first use and adds each handler only once, while unsubscribing drops an event
 * together with all its handlers. Every name lookup scans all keys, and the dictionary is used
 * without locking.
 */
using EventBus.Interfaces.Bus;
using EventBus.Interfaces.EventHandlers;
using EventBus.Interfaces.Events;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EventBus.Common.Bus
{
    public class SubscribeManager : ISubscribeManager
    {
        /// <summary>
        /// Key is the event type; the value lists its handler types in subscription order, without
        /// duplicates.
        /// </summary>
        private readonly Dictionary<Type, List<Type>> eventHandlers = new Dictionary<Type, List<Type>>();

        public SubscribeManager()
        {            
        }

        /// <summary>
        /// Lazily yields the handlers of every event type whose Name matches, so same-named types
        /// from different namespaces both contribute; an unknown name yields nothing.
        /// </summary>
        public IEnumerable<Type> GetEventHandlersTypeForEvent(string eventName)
        {
            foreach (var item in eventHandlers.Keys.Where(t => t.Name == eventName))
            {                
                foreach (var handler in eventHandlers[item])
                {
                    yield return handler;
                }
            }          
        }

        public IEnumerable<string> GetEventsName()
        {
            return eventHandlers.Keys.Select(t => t.Name);
        }

        public Type GetEventType(string eventName)
        {
            var events = eventHandlers.Keys.Where(t => t.Name == eventName);

            // For example, A.Order and B.Order both registered make a lookup of "Order" throw; no
            // match returns null.
            if (events.Count() > 1)
                throw new InvalidOperationException("Existem mais de um evento para o mesmo nome");
            
            return events.FirstOrDefault();
        }

        public bool HasEvent(string eventName)
        {
            return eventHandlers.Keys.Where(t => t.Name == eventName).Any();
        }

        public void SubscribeEvent<T, TH>() where TH : IEventBaseHandler<T> where T : IEventBase
        {
            SubscribeEvent(typeof(T), typeof(TH));                       
        }

        /// <summary>
        /// Trace: subscribing (E, H1), then (E, H1) again, then (E, H2) leaves E mapped to [H1,
        /// H2].
        /// </summary>
        public void SubscribeEvent(Type eventType, Type eventTypeHandler)
        {
            List<Type> subscribeList = null;
            if (!eventHandlers.ContainsKey(eventType))
            {
                eventHandlers.Add(eventType, subscribeList = new List<Type>());
            }
            else
            {
                subscribeList = eventHandlers[eventType];
            }

            if (!subscribeList.Contains(eventTypeHandler))
            {
                subscribeList.Add(eventTypeHandler);
            }
        }

        public void UnsubscribeEvent<T>()
        {
            UnsubscribeEvent(typeof(T));
        }

        /// <summary>
        /// An unknown event type is ignored; the whole handler list goes, since this class cannot
        /// remove a single handler.
        /// </summary>
        public void UnsubscribeEvent(Type eventType)
        {
            if (eventHandlers.ContainsKey(eventType))
            {
                eventHandlers.Remove(eventType);
            }
        }
    }
}
