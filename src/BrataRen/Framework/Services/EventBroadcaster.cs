/*
 * Keeps listeners per event value in two tables: lists of lasting listeners and queues of
 * single-fire callbacks. AddListener chooses the table by the singleFire flag, and FireListeners
 * empties the queue for that event before it calls the lasting list. IListenable lets a type
 * expose its broadcaster, and the extension method fires events through it.
 */
using System;
using System.Collections.Generic;

namespace BrataRen.Framework.Services
{
    /// <summary>
    /// Listeners keyed by event type, with single-fire listeners that are dropped after their first
    /// event (the same pattern as AdSimulatorAdapter's listeners).
    /// </summary>
    public class EventBroadcaster<T>
    {
        private readonly Dictionary<T, List<Action<T, object>>> _listeners = new Dictionary<T, List<Action<T, object>>>();
        private readonly Dictionary<T, Queue<Action<T, object>>> _oneTimeListeners = new Dictionary<T, Queue<Action<T, object>>>();

        public void AddListener(T eventType, Action<T, object> callBack, bool singleFire = false)
        {
            if (singleFire)
            {
                if (!_oneTimeListeners.ContainsKey(eventType))
                {
                    _oneTimeListeners[eventType] = new Queue<Action<T, object>>();
                }
                // Adding the same callback twice queues it twice, so it runs twice on the next
                // fire.
                _oneTimeListeners[eventType].Enqueue(callBack);
            }
            else
            {
                if (!_listeners.ContainsKey(eventType))
                {
                    _listeners[eventType] = new List<Action<T, object>>();
                }
                _listeners[eventType].Add(callBack);
            }
        }

        public void RemoveListener(T eventType, Action<T, object> callBack)
        {
            // Only lasting listeners can be removed; a single-fire callback stays queued until its
            // event fires.
            if (_listeners.ContainsKey(eventType))
            {
                _listeners[eventType].Remove(callBack);
            }
        }

        /// <summary>
        /// One-time listeners fire first; regular ones run in reverse order so a listener can
        /// remove itself during the call.
        /// </summary>
        public void FireListeners(T eventType, object payload)
        {
            if (_oneTimeListeners.ContainsKey(eventType))
            {
                Queue<Action<T, object>> queue = _oneTimeListeners[eventType];
                // Each callback is dequeued before it runs, so a single-fire callback added for
                // the same event during this loop also runs in the same pass.
                while (queue.Count > 0)
                {
                    queue.Dequeue()(eventType, payload);
                }
            }

            if (_listeners.ContainsKey(eventType))
            {
                List<Action<T, object>> list = _listeners[eventType];
                // A listener added during the loop is appended past i and is not called until the
                // next fire.
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    list[i](eventType, payload);
                }
            }
        }
    }

    public interface IListenable<T>
    {
        EventBroadcaster<T> Broadcaster { get; }
    }

    public static class ListenableExtensions
    {
        public static void FireListeners<T>(this IListenable<T> i_listenable, T i_eventType, object i_payload)
        {
            i_listenable.Broadcaster.FireListeners(i_eventType, i_payload);
        }
    }
}
