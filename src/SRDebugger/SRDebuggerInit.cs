namespace SRDebugger
{
    using UnityEngine;
    using SRF;

    /// <summary>
    /// Initializes the debugger.
    /// </summary>
    /// <remarks>
    /// Deprecated
    /// </remarks>
    [AddComponentMenu("")]
    [System.Obsolete("No longer required, use Automatic initialization mode or call SRDebug.Init() manually.")]
    public class SRDebuggerInit : SRMonoBehaviourEx
    {
        protected override void Awake()
        {
            base.Awake();

            // When disabled, nothing starts, but Start still destroys this object.
            if (!Settings.Instance.IsEnabled)
            {
                return;
            }

            // Start debug service - instantiates UI and other plugins
            SRDebug.Init();
        }

        protected override void Start()
        {
            base.Start();

            // Only bootstraps: once Awake has run, its own GameObject is removed.
            Destroy(CachedGameObject);
        }
    }
}
