/*
 * GDPR client service constants: SDK and module identifiers, device persistence keys for
 * terms-of-service and consent state, timeouts in seconds, configuration context keys, event names
 * with their payload keys, API endpoints and reply handler delegates, analytics funnel vocabulary,
 * legal page links, and the location of the ad network list.
 */
using BrataRen.Framework.Context;
using BrataRen.Framework.Core;

namespace BrataRen.Framework.Services.DataPolicy {
    public static class GDPRClientServiceConsts
    {
		public const string SDK_VERSION = "0.4.0";
        public const string SERVICE_MODULE_NAME = "GDPR";
        public const string COMPANY_NAME = "Wellezo";

        /// <summary>
        /// Device persistence keys for the terms and consent status, whether each has been synced,
        /// whether consent has been shown once, and the original and last locale.
        /// </summary>
        internal const string PERSISTENCY__DATA_POLICY_TERMS_OF_SERVICES_STATUS = "data_policy_terms_of_services_status";
        internal const string PERSISTENCY__ORIGINAL_LOCALE = "data_policy_original_locale";
        internal const string PERSISTENCY__LAST_LOCALE = "data_policy_last_locale";
        internal const string PERSISTENCY__CONSENT_SHOWED_ONCE = "data_policy_consent_showed_once";
        internal const string PERSISTENCY__DATA_POLICY_CONSENT_STATUS = "data_policy_consent_status";
        internal const string PERSISTENCY__TERMS_OF_SERVICES_STATUS_SYNCED = "terms_of_services_status_synced";
        internal const string PERSISTENCY__CONSENT_STATUS_SYNCED = "consent_status_synced";
        internal const string PERSISTENCY__CONSENT_LAST_READ_AD_NETWORK_LIST = "consent_last_read_ad_network_list";
        /// <summary>
        /// The stored key string says controlled rather than checked; changing it would orphan any
        /// values already saved under the old string.
        /// </summary>
        internal const string PERSISTENCY__CONSENT_LAST_CHECKED_APP_VERSION_NETWORK_LIST = "consent_last_controlled_app_version_network_list";
        
		/// <summary>
		/// Close wait of ten seconds, stored as a float like HTTP_TIMEOUT below.
		/// </summary>
		internal const float WAIT_TIME_BEFORE_CLOSE = 10; //second

		public static class Context
		{
			// NOTE: Context Name
			public const string NAME = "GDPRClientService";

            /// <summary>
            /// Context keys for a rollback time scale value, the GDPR hash secret, and skipping
            /// consent approval.
            /// </summary>
            public const string KEY__ROLLBACK_TIME_SCALE_VALUE = "RollbackTimeScaleValue";
            public const string KEY__GG_API_APP_SECRET_GDPR = "HashSecretCode";

			public const string KEY__SKIP_CONSENT_APPROVAL = "GDPRSkipConsentApproval";
		}

		public delegate void DeleteDataFromDevice();

        public static class GGEvent
        {
            /// <summary>
            /// Each event name has one payload key, and both payload strings spell consent as
            /// concent, so reuse these constants instead of retyping the text.
            /// </summary>
            public const string GDPR_CONSENT_CHANGED = "gdpr-consent-change";
            public const string GDPR_CONSENT_CHANGED__PAYLOAD__CONSENT_STATUS = "gdpr-consent-change-payload-concent-status";
            public const string GDPR_BOOT_CHECKS_COMPLETE = "gdpr-boot-complete";
            public const string GDPR_BOOT_CHECKS_COMPLETE__PAYLOAD__CONSENT_STATUS = "gdpr-boot-complete-payload-concent-status";
        }

        /// <summary>
        /// Endpoint paths start with a slash and the base URL has none at its end, so joining them
        /// gives a single slash: a base ending in /v2 plus /accept gives /v2/accept.
        /// </summary>
        internal static class API
        {
			internal const string URL_PRODUCTION = "https://gdpr-api.example/v2";

			internal const string ENDPOINT__TOS_ACCEPT = "/accept";
            internal const string ENDPOINT__CONSENT_ACCEPT = "/consent/accept";
            internal const string ENDPOINT__CONSENT_DENY = "/consent/deny";

            internal const string ENDPOINT__PERSONAL_DATA_SHOW_REQUEST = "/personal-data/show";
            internal const string ENDPOINT__PERSONAL_DATA_VERIFY_EMAIL = "/personal-data/verify-email";
			internal const string ENDPOINT__PERSONAL_DATA_DELETE_REQUEST = "/personal-data/delete";

            internal const string ENDPOINT__GET_USER_DATA = "/get-user-data";
            internal const string ENDPOINT__GET_TEXT = "/get-text";
            internal const string ENDPOINT__GET_LANGUAGE_CONTENT = "/get-language-content";

			/// <summary>
			/// Seconds, twice the ten-second close wait above.
			/// </summary>
			internal const float HTTP_TIMEOUT = 20;
        }

		/// <summary>
		/// Reply handlers: an error arrives as a GGRESTErrorResponse and a success as a
		/// GGRESTBaseResponse, each with the raw response text.
		/// </summary>
		internal delegate void InternalPostStatusErrorHandler(GGRESTErrorResponse i_response, string i_responseText);
		internal delegate void InternalPostStatusSuccessHandler(GGRESTBaseResponse i_response, string i_responseText);

        /// <summary>
        /// Funnel vocabulary: one event name, the names of the type, step and SDK version
        /// parameters, and then the values that the type and step parameters take.
        /// </summary>
        internal static class Analytics
        {
			public const string EVENT      = "gdpr_funnel";
			public const string TYPE       = "type";
			public const string STEP       = "step";
			public const string SDK_VERSION = "sdk_version";

			public const string TOS_NOTICE = "tos_notice";
			public const string CONSENT_NOTICE = "consent_notice";
			public const string CHANGE_CONSENT_STATUS = "change_consent_status";
			public const string PRIVACY_SETTINGS = "privacy_settings";
			public const string ERROR = "error";

			public const string DELETE_MY_DATA = "delete_my_data";
			public const string SHOW_MY_DATA = "show_my_data";
			public const string SMD_CONFIRMATION = "show_my_data_confirmation";

			public const string VISIBLE = "visible";

			//step values
			public const string ACCEPT = "accept";
			public const string DENY = "deny";
			public const string CANCEL = "cancel";
			public const string SUBMIT = "submit";
			public const string SUBMIT_EMAIL = "submit_email";
			public const string SUBMIT_CODE = "submit_code";
			public const string CLOSE = "close";
			public const string YES = "yes";
			public const string NO = "no";
			public const string OK = "ok";
			public const string ENTER_CODE = "enter_code";
			public const string REQUEST_NEW_CODE = "request_new_code";
			public const string CONFIRM_FIRST = "confirm_first";
			public const string CONFIRM_SECOND = "confirm_second";
			public const string CONSENT_ON = "consent_on";
			public const string CONSENT_OFF = "consent_off";
			public const string TERMS_OF_SERVICE = "terms_of_services";
        }

        /// <summary>
        /// PRIVACY_POLICY and GRAM_PRIVACY_POLICY hold the same link, and only LEGAL_ADS uses
        /// https.
        /// </summary>
        public static class Urls
        {
			public const string TERMS_OF_SERVICE = "http://m.wellezo.com/legal/terms-of-service";
            public const string PRIVACY_POLICY = "http://m.wellezo.com/privacy/policy";
            public const string GRAM_PRIVACY_POLICY = "http://m.wellezo.com/privacy/policy";
            public const string LEGAL_ADS = "https://www.wellezo.com/legal/ads";
        }

        /// <summary>
        /// Folder of the ad network list, ending in a slash so the file name can be appended; the
        /// file name has no extension.
        /// </summary>
        public static class Paths
        {
            public const string NETWORK_LIST_PATH = "Assets/Vendor/brataren/gdprclientservice/Resources/";
			public const string NETWORK_LIST_FILE = "NetworkList";
        }
    }
}
