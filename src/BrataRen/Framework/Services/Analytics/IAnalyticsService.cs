/*
 * Analytics service built on IService: event and revenue tracking, server revenue events built by
 * a named implementation, publishing of implementation events, and deletion of analytics data.
 */
using System.Collections.Generic;

namespace BrataRen.Framework.Services.Analytics
{
    public interface IAnalyticsService : IService
    {
        // Custom Events
        object CreateServerRevenueEvent(string i_implementation, int i_amount, Dictionary<string, string> i_parameters = null);
        void TrackRevenue(int amount, Dictionary<string, string> parameters = null);
        void TrackEvent(string eventName, Dictionary<string, string> eventData = null);

        // Event Publishing
        void PublishEvent(AnalyticsImplementationEvent e);

        // GDPR wrappers
        void DestroyAnalyticsData();
    }
}
