// Stand-in for Prism (Prism.Events.EventAggregator): no Prism package is served here.
using System;
using System.Collections.Generic;

namespace Prism.Events
{
    /// <summary>
    /// Hands out one event instance per event type.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        public TEvent GetEvent<TEvent>() where TEvent : EventBase, new()
        {
            lock (_events)
            {
                EventBase existing;
                if (!_events.TryGetValue(typeof(TEvent), out existing))
                {
                    existing = new TEvent();
                    _events[typeof(TEvent)] = existing;
                }
                return (TEvent)existing;
            }
        }
    }
}
