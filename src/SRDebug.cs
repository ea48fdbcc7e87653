using SRF;

using SRDebugger;
using SRDebugger.Services;
#if UNITY_2017_2_OR_NEWER
using UnityEngine.XR;
#elif UNITY_5_4_OR_NEWER
using UnityEngine.VR;
#endif

using SRDebugger.Internal;
using SRF.Service;

/// <summary>
/// SRDebugger includes in-game tools for profiling and debugging. This class is the entry point for initializing and accessing the debugger.
/// </summary>
public static class SRDebug
{
    /// <summary>
    /// Version of SRDebugger
    /// </summary>
    public const string Version = "1.8.0";

    /// <summary>
    /// The debug service instance.
    /// </summary>
    public static IDebugService Instance { get { return SRServiceManager.GetService<IDebugService>(); } }

    /// <summary>
    /// Init the debugger immediately. Required if Initialization Mode is set to Manual.
    /// </summary>
	public static void Init()
    {
        // Manually call GetService to force initialization
        SRServiceManager.GetService<IConsoleService>();
        SRServiceManager.GetService<IDebugService>();
    }
}
