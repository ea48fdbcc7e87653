using System;

namespace BrataRen.Framework.BriraRio.SDK
{
    internal enum Environment
    {
        /// <summary>
        /// Internal to the analytics SDK; Sandbox is the default value 0.
        /// </summary>
        Sandbox,
        Production
    }
}
