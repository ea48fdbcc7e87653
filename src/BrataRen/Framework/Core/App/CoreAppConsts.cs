using System;
using UnityEngine;

using BrataRen.Framework.Context;

namespace BrataRen.Framework.Core.App
{
    /// <summary>
    /// Context keys are lowercase strings; each must stay unique within the ctx/coreapp context.
    /// </summary>
    public static class CoreAppConsts
    {
        /// <summary>
        /// Version of this module; CoreConsts keeps its own separate SDK_VERSION.
        /// </summary>
        public const string SDK_VERSION = "0.10.0";

        public static class Context
        {
            // NOTE: Context Name
            public const string NAME = "ctx/coreapp";

            // NOTE: GG Platform Applcation ID
            public const string KEY__GG_APP_ID = "ggappid";

            // NOTE: Current Runtime Environemnt Information
            public const string KEY__ENVIRONMENT = "environment";

            // NOTE: Current Runtime Environment string Information
            public const string KEY__ENVIRONMENT_STR = "environmentstr";

            // NOTE: Current Platform Information
            public const string KEY__PLATFORM = "platform";
            /// <summary>
            /// String form of the platform, kept next to the enum-valued platform key.
            /// </summary>
            public const string KEY__PLATFORM_STR = "platformstr";

            // NOTE: BundleIdentifier
            public const string KEY__BUNDLE_ID = "bundleid";

            // NOTE: BundleVersion (Marketing Version)
            public const string KEY__BUNDLE_VERSION = "bundleversion";

            // NOTE: BundleBuildNumber
            public const string KEY__BUNDLE_BUILD_NUMBER = "bundlebuildnumber";

            // NOTE: Current Unity App Run State (whether in Debug or Release etc.)
            public const string KEY__APP_RUN_MODE = "apprunmode";

            // NOTE: User Id
            public const string KEY__USER_ID = "userid";

            // NOTE: Enables the app version migration tracking and activation.
            public const string KEY__VERSION_TRACKING_ENABLED = "versiontrackingenabled";

            public const string KEY__VERSION_CHANGE_MIGRATOR_MAP = "versionchangemigratormap";

            /// <summary>
            /// Keys for the A/B success and fail callbacks held in this context.
            /// </summary>
            public const string KEY__AB_SUCCESS_CALLBACK = "absuccesscallback";
            public const string KEY__AB_FAIL_CALLBACK = "abfailcallback";
            public const string KEY__SKIP_USING_DATABASE_FUTURE_ADAPTERS = "skipusingdatabasefutureadapters";
        }

        public static class GGEvent
        {
            /// <summary>
            /// Event name for completed app initialisation.
            /// </summary>
            public const string GGAPP_INIT_COMPLETE = "ggapp-init-complete";
        }
    }
}
