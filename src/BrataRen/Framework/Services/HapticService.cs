using BrataRen.Framework.Services.Database;

namespace BrataRen.Framework.Services
{
    /// <summary>
    /// Device vibration, with an on/off switch kept in the database. The vibration itself is a
    /// stand-in here: the type is written to the debug log.
    /// </summary>
    public class HapticService : AbstractService, IService
    {
        public enum HapticType
        {
            Selection,
            Success,
            Warning,
            Failure,
            LightImpact,
            MediumImpact,
            HeavyImpact
        }

        private const string DISABLED_KEY = "haptics_disabled";

        [ServiceDependency(typeof(IPersistencyService))]
        private IPersistencyService persistencyService;

        public HapticService() : base(null)
        {
        }

        public void Awake()
        {
        }

        public void Start()
        {
        }

        public void Destroy()
        {
        }

        public void TriggerHaptic(HapticType type)
        {
            if (!IsDisabled())
            {
                logger.Debug("Haptic: " + type);
            }
        }

        /// <summary>
        /// Saved at once, so the setting survives a restart.
        /// </summary>
        public void ToggleHaptics()
        {
            persistencyService.SetBool(DISABLED_KEY, !IsDisabled(), true);
        }

        public bool IsDisabled()
        {
            return persistencyService.GetBool(DISABLED_KEY);
        }
    }
}
