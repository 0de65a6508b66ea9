// Stand-in for Prism (Prism.Events.PubSubEvent<TPayload>): no Prism package is served here.
using System;
using System.Collections.Generic;

namespace Prism.Events
{
    /// <summary>
    /// Keeps its subscribers and calls each of them, on the publisher's thread, for every Publish.
    /// </summary>
    public class PubSubEvent<TPayload> : EventBase
    {
        private readonly List<Action<TPayload>> _subscribers = new List<Action<TPayload>>();

        public void Subscribe(Action<TPayload> action)
        {
            lock (_subscribers)
            {
                _subscribers.Add(action);
            }
        }

        /// <summary>
        /// Removes the first subscription made with an equal delegate.
        /// </summary>
        public void Unsubscribe(Action<TPayload> action)
        {
            lock (_subscribers)
            {
                _subscribers.Remove(action);
            }
        }

        public virtual void Publish(TPayload payload)
        {
            Action<TPayload>[] subscribers;
            lock (_subscribers)
            {
                subscribers = _subscribers.ToArray();
            }
            foreach (var subscriber in subscribers)
            {
                subscriber(payload);
            }
        }
    }
}
