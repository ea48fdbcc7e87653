/*
 * Sends analytics calls out to a fixed list of two adapters created with the service. Awake gives
 * each adapter a reference back to the service before waking it, so adapters can reach the
 * database through GetDB and raise events through PublishEvent. Start and Destroy are passed on in
 * list order. Tracking calls skip adapters that are not ready, while CreateServerRevenueEvent and
 * DestroyAnalyticsData reach an adapter whether it is ready or not.
 */
using System;
using System.Collections.Generic;
using BrataRen.Framework.Core;
using BrataRen.Framework.Core.App;
using BrataRen.Framework.Services.Database;

namespace BrataRen.Framework.Services.Analytics
{
    /// <summary>
    /// Hosts the analytics adapters (GA and Adjust) and sends every call on to those that are
    /// ready; adapters talk to each other through PublishEvent.
    /// </summary>
    public class AnalyticsService : IAnalyticsService
    {
        /// <summary>
        /// Read once, when the service object is built.
        /// </summary>
        public GGEnvironment environment = GGApp.Environment;

        public event Action<AnalyticsImplementationEvent> implementationEventDelegate;

        /// <summary>
        /// Filled through the attribute rather than the constructor; GetDB returns whatever is in
        /// this field.
        /// </summary>
        [ServiceDependency(typeof(IPersistencyService))]
        private IPersistencyService persistencyService;

        private readonly List<IAnalyticsAdapter> adapters = new List<IAnalyticsAdapter> { new GramAnalyticsAdapter(), new AdjustAdapter() };

        public IPersistencyService GetDB()
        {
            return persistencyService;
        }

        public void Awake()
        {
            foreach (IAnalyticsAdapter adapter in adapters)
            {
                // SetService comes before Awake so that an adapter can already use the service
                // during its own Awake.
                adapter.SetService(this);
                adapter.Awake();
            }
        }

        public void Start()
        {
            foreach (IAnalyticsAdapter adapter in adapters)
            {
                adapter.Start();
            }
        }

        public void Destroy()
        {
            foreach (IAnalyticsAdapter adapter in adapters)
            {
                adapter.Destroy();
            }
        }

        /// <summary>
        /// Built by the adapter whose implementation id is given; null if there is none.
        /// </summary>
        public object CreateServerRevenueEvent(string i_implementation, int i_amount, Dictionary<string, string> i_parameters = null)
        {
            // The string == compares ordinally and Find returns the first match, so if two
            // adapters share an id, the one earlier in the list wins.
            IAnalyticsAdapter adapter = adapters.Find(a => a.GetImplementationId() == i_implementation);
            return adapter == null ? null : adapter.CreateServerRevenueEvent(i_amount, i_parameters);
        }

        public void TrackRevenue(int amount, Dictionary<string, string> parameters = null)
        {
            foreach (IAnalyticsAdapter adapter in adapters)
            {
                // An adapter that is not ready misses the call; nothing here queues it for later.
                if (adapter.IsReady())
                {
                    adapter.TrackRevenue(amount, parameters);
                }
            }
        }

        public void TrackEvent(string eventName, Dictionary<string, string> eventData = null)
        {
            foreach (IAnalyticsAdapter adapter in adapters)
            {
                if (adapter.IsReady())
                {
                    adapter.TrackEvent(eventName, eventData);
                }
            }
        }

        public void PublishEvent(AnalyticsImplementationEvent e)
        {
            // With no subscribers the event is simply dropped.
            if (implementationEventDelegate != null)
            {
                implementationEventDelegate(e);
            }
        }

        public void DestroyAnalyticsData()
        {
            foreach (IAnalyticsAdapter adapter in adapters)
            {
                adapter.DestroyAnalyticsData();
            }
        }
    }
}
