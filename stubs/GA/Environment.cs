// stand-in for the analytics SDK client (BrataRen.Framework.BriraRio.SDK): the project's own Environment file, moved here unchanged so the SDK is whole in stubs.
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
