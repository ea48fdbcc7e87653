// stand-in for the Adjust SDK: logs what it is sent; no session or event callback ever fires.
using System;
using UnityEngine;

namespace com.adjust.sdk
{
    public enum AdjustEnvironment
    {
        Sandbox,
        Production
    }

    public enum AdjustLogLevel
    {
        Verbose,
        Info
    }

    public class AdjustConfig
    {
        internal readonly string appToken;
        internal readonly AdjustEnvironment environment;

        public AdjustConfig(string appToken, AdjustEnvironment environment)
        {
            this.appToken = appToken;
            this.environment = environment;
        }

        /// <summary>
        /// In this stub the body is empty, as are the four delegate setters below, so no log level
        /// is set and no callback is registered, unlike the Adjust SDK.
        /// </summary>
        public void setLogLevel(AdjustLogLevel logLevel)
        {
        }

        public void setSessionSuccessDelegate(Action<AdjustSessionSuccess> sessionSuccessDelegate, string sceneName = "Adjust")
        {
        }

        public void setSessionFailureDelegate(Action<AdjustSessionFailure> sessionFailureDelegate, string sceneName = "Adjust")
        {
        }

        public void setEventSuccessDelegate(Action<AdjustEventSuccess> eventSuccessDelegate, string sceneName = "Adjust")
        {
        }

        public void setEventFailureDelegate(Action<AdjustEventFailure> eventFailureDelegate, string sceneName = "Adjust")
        {
        }
    }

    public class AdjustEvent
    {
        internal readonly string eventToken;
        internal double revenue;
        internal string currency;

        public AdjustEvent(string eventToken)
        {
            this.eventToken = eventToken;
        }

        public void setRevenue(double amount, string currency)
        {
            revenue = amount;
            this.currency = currency;
        }
    }

    public class AdjustSessionSuccess
    {
        public string Adid { get; }
    }

    public class AdjustSessionFailure
    {
    }

    public class AdjustEventSuccess
    {
        public string Adid { get; }
    }

    public class AdjustEventFailure
    {
    }

    public static class Adjust
    {
        /// <summary>
        /// In this stub, start and trackEvent only log, whereas the Adjust SDK sends session and
        /// event data.
        /// </summary>
        public static void start(AdjustConfig adjustConfig)
        {
            Debug.Log(string.Format("Adjust (stand-in) start: token {0}, {1}", adjustConfig.appToken, adjustConfig.environment));
        }

        public static void trackEvent(AdjustEvent adjustEvent)
        {
            Debug.Log(string.Format("Adjust (stand-in) trackEvent: token {0}, revenue {1} {2}", adjustEvent.eventToken, adjustEvent.revenue, adjustEvent.currency));
        }
    }
}
