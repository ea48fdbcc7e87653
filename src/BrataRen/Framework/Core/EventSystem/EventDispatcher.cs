using System;
using System.Collections.Generic;

namespace BrataRen.Framework.Core.EventSystem
{
    /// <summary>
    /// Process-wide event bus keyed by event name. A listener added with i_once fires on the next
    /// dispatch only; otherwise it stays.
    /// </summary>
    public static class EventDispatcher
    {
        private class Listener
        {
            public Action<string, Dictionary<string, object>> handler;
            public EnumDispatchType dispatchType;
        }

        private static readonly Dictionary<string, List<Listener>> listeners = new Dictionary<string, List<Listener>>();

        public static void AddEventListener(string i_eventType, Action<string, Dictionary<string, object>> i_handler, bool i_once = false)
        {
            if (!listeners.ContainsKey(i_eventType))
            {
                listeners[i_eventType] = new List<Listener>();
            }
            listeners[i_eventType].Add(new Listener
            {
                handler = i_handler,
                dispatchType = i_once ? EnumDispatchType.ONCE : EnumDispatchType.CONTINIOUS
            });
        }

        /// <summary>
        /// Listeners run in the order they were added; ones added during the dispatch wait for the
        /// next one.
        /// </summary>
        public static void DispatchEvent(string i_eventType, Dictionary<string, object> i_payload = null)
        {
            if (!listeners.ContainsKey(i_eventType))
            {
                return;
            }
            List<Listener> current = listeners[i_eventType];
            Listener[] toCall = current.ToArray();
            current.RemoveAll(l => l.dispatchType == EnumDispatchType.ONCE);
            foreach (Listener listener in toCall)
            {
                listener.handler(i_eventType, i_payload);
            }
        }
    }
}
