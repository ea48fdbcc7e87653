/*
 * Analytics service constants: the SDK version, the module name, and the context name plus the
 * context keys that name configuration values such as application id and version, user id, IDFA,
 * payload extras, Adjust tokens, environment and buffer type.
 */
using System;
using BrataRen.Framework.Context;

namespace BrataRen.Framework.Services.Analytics
{
    public static class AnalyticsServiceConsts
    {
        public const string SDK_VERSION = "2.3.1";
        public const string SERVICE_MODULE_NAME = "ANALYTICS-API";

        public static class Context
        {
            // NOTE: Context Name
            public const string NAME = "AnalyticsService";

            /// <summary>
            /// Unlike the core app context keys, which are lowercase, these key strings are
            /// PascalCase copies of the constant names, so a case-sensitive lookup using lowercase
            /// text would not match them.
            /// </summary>
            public const string KEY__APPLICATION_ID = "ApplicationId";
            public const string KEY__APPLICATION_VERSION = "ApplicationVersion";
            public const string KEY__USER_UNIQUE_ID = "UserUniqueId";

            public const string KEY__IDFA = "IDFA";
            public const string KEY__PAYLOAD_EXTRAS = "PayloadExtras";


            //NOTE: Adjust analytics specific keys
            public const string KEY__ADJUST_APP_TOKEN = "AdjustAppToken";
            public const string KEY__ADJUST_REVENUE_EVENT_TOKEN = "AdjustRevenueEventToken";
            public const string KEY__ADJUST_ATTRIBUTION_EVENT_TOKEN = "AdjustAttributionEventToken";
            public const string KEY__ADJUST_CUSTOM_EVENT_TOKEN_MAP = "AdjustCustomEventTokenMap";

            public const string KEY__ENVIRONMENT = "Environment";
            public const string KEY__BUFFER_TYPE = "BufferType";
        }
    }
}
