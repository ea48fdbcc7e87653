/*
 * Shared core constants: the SDK version and its context key, an exception-message placeholder, a
 * red log color, and the common context's name and keys.
 */
using UnityEngine;

using BrataRen.Framework.Context;

namespace BrataRen.Framework.Core
{
	public static class CoreConsts
	{
        public const string SDK_VERSION = "2.1.7";

        public const string CONTEXT_KEY__SDK_VERSION = "SDKVersion";
        /// <summary>
        /// Literal placeholder token that has effect only where code searches message text for it.
        /// </summary>
        public const string EXCEPTION__MESSAGE__SOURCE_KEY = "{_SOURCE_}";

        public const string LOG_COLOR__RED = "#ff0000";

        public static class Context {

            // NOTE: Context Name
            public const string NAME = "ctx/common";

            public const string KEY__FORCE_DISABLE = "forcedisable";
            public const string KEY__GG_API_SHARED_SECRET = "shared_s";
        }
    }
}
