using System.Collections.Generic;
using BrataRen.Framework.Core.EventSystem;
using BrataRen.Framework.Services.Database;
using UnityEngine;

namespace BrataRen.Framework.Services.DataPolicy
{
    /// <summary>
    /// Stand-in for the remote consent service: the privacy settings are the privacy policy page,
    /// and the consent status (kept in the database) is reported as it stands.
    /// </summary>
    public class GDPRClientService : AbstractService, IService
    {
        [ServiceDependency(typeof(IPersistencyService))]
        private IPersistencyService persistencyService;

        public GDPRClientService() : base(null)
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

        public void ShowPrivacyPolicySettings()
        {
            Application.OpenURL(GDPRClientServiceConsts.Urls.PRIVACY_POLICY);
            ConsentStatus status = (ConsentStatus)persistencyService.GetInt(GDPRClientServiceConsts.PERSISTENCY__DATA_POLICY_CONSENT_STATUS, (int)ConsentStatus.NO_RESPONSE);
            EventDispatcher.DispatchEvent(GDPRClientServiceConsts.GGEvent.GDPR_CONSENT_CHANGED, new Dictionary<string, object>
            {
                { GDPRClientServiceConsts.GGEvent.GDPR_CONSENT_CHANGED__PAYLOAD__CONSENT_STATUS, status }
            });
        }
    }
}
