/*
 * Bridge that each analytics plugin implements. SetService binds it to the concrete
 * AnalyticsService, and it receives Awake, Start and Destroy calls. It tracks events and revenue,
 * reads configuration through string-returning callbacks keyed by name, and reports its readiness
 * and implementation id.
 */
using System.Collections.Generic;
using System;

namespace BrataRen.Framework.Services.Analytics
{
    /// <summary>
    /// The analytics adapter is a bridge between the factory plugins and the analytics service.
    /// </summary>
    public interface IAnalyticsAdapter
    {
        void SetService(AnalyticsService i_service);
        IAnalyticsService GetService();
        
        object CreateServerRevenueEvent(int i_amount, Dictionary<string, string> i_parameters = null);
        void TrackRevenue(int i_amount, Dictionary<string, string> i_parameters = null);
        void TrackEvent(string i_eventName, Dictionary<string, string> i_eventData = null);
        void AddConfigFromContext(string i_key, Func<string> i_data);
        void RemoveConfigFromContext(string i_key);
        void Start();
        void Awake();
        void Destroy();

        bool IsReady();
        string GetImplementationId();

        void DestroyAnalyticsData();
    }
}
