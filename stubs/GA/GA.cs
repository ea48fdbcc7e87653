// stand-in for the analytics SDK client (BrataRen.Framework.BriraRio.SDK): GA logs what it is sent and sends nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BrataRen.Framework.BriraRio.SDK
{
    public class GAConfig
    {
        public string ApplicationId;
        public string ApplicationVersion;
        public string IDFA;
        public string UserUniqueId;
        public Dictionary<string, Func<string>> PayloadAdditions = new Dictionary<string, Func<string>>();
        public BufferType bufferType;
        internal Mode mode;

        public GAConfig(bool i_default)
        {
        }

        public void SetIDFA(string i_idfa)
        {
            IDFA = i_idfa;
        }

        public void SetUserId(string i_userId)
        {
            UserUniqueId = i_userId;
        }

        public void SetMode(Mode i_mode)
        {
            mode = i_mode;
        }

        // A later value for the same key replaces the earlier one; values are read when sent.
        public void AddToPayload(string i_key, Func<string> i_value)
        {
            PayloadAdditions[i_key] = i_value;
        }
    }

    public class Event
    {
        public EventType type;
        public string name;
        public int amount;
        public Dictionary<string, string> parameters;
    }

    public static class GA
    {
        // The config in use: a blank one until Init hands over the adapter's.
        public static GAConfig config = new GAConfig(true);

        public static bool IsValidConfig(GAConfig i_config)
        {
            return i_config != null && !string.IsNullOrEmpty(i_config.ApplicationId);
        }

        public static void Init(GAConfig i_config)
        {
            config = i_config;
            Log("Init " + i_config.ApplicationId + " " + i_config.ApplicationVersion + " " + i_config.mode, null);
        }

        public static void TrackEvent(string i_eventName, Dictionary<string, string> i_eventData)
        {
            Log("TrackEvent " + i_eventName, i_eventData);
        }

        public static void TrackRevenue(int i_amount, Dictionary<string, string> i_parameters)
        {
            Log("TrackRevenue " + i_amount, i_parameters);
        }

        // Built for the caller to hand to its server; nothing is sent.
        public static object CreateServerRevenueEvent(int i_amount, Dictionary<string, string> i_parameters)
        {
            return new Event { type = EventType.SERVER_REVENUE, name = "server_revenue", amount = i_amount, parameters = i_parameters };
        }

        public static void TrackAttribution(string i_adId)
        {
            Log("TrackAttribution " + i_adId, null);
        }

        public static void DestroyAnalyticsData()
        {
            Log("DestroyAnalyticsData", null);
        }

        private static void Log(string i_what, Dictionary<string, string> i_data)
        {
            string data = "";
            if (i_data != null)
            {
                foreach (KeyValuePair<string, string> pair in i_data)
                {
                    data += " " + pair.Key + "=" + pair.Value;
                }
            }
            Debug.Log("GA (stand-in) " + i_what + data);
        }
    }
}
