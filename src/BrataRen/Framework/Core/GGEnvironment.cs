using System;

namespace BrataRen.Framework.Core
{
    /// <summary>
    ///  Environment enumerator indentofying the current environment
    /// </summary>
    public enum GGEnvironment
    {
        /// <summary>
        /// This is the first member, so default(GGEnvironment) is UNKNWON rather than a real
        /// environment.
        /// </summary>
        UNKNWON,

        DEVELOPMENT,    // Local environment, used for development
        TEST,
        STAGING,        // Staging API Environemnt
        PRODUCTION      // Production Environment
    }
}
