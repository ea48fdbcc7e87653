using System;
using System.Threading.Tasks;
using BrataRen.Framework.Logger;

namespace BrataRen.Framework.Services.OFACIntegrationSDK
{
    /// <summary>
    /// Asks the OFAC risk service (OFACWellezoAdapter) about the client and answers on the frame
    /// loop. The service's action is the status. Outside STAGING and PRODUCTION the adapter has
    /// no endpoint, so the check fails.
    /// </summary>
    public class OFACIntegrationService : IOFACIntegrationService
    {
        private readonly IOFACAdapter adapter = new OFACWellezoAdapter();

        private readonly LogWriter logger = GGLogger.GetLogWriter(typeof(OFACIntegrationService), false);

        public void CheckStatusForClient(Action<string> onStatus, Action onError)
        {
            // The service judges the address the request comes from.
            Answer(adapter.CheckIP(new CheckIPRequest(string.Empty)), onStatus, onError);
        }

        /// <summary>
        /// A finished check answers at once; otherwise it is looked at again each frame.
        /// </summary>
        private void Answer(Task<CheckIPResponse> i_check, Action<string> onStatus, Action onError)
        {
            if (!i_check.IsCompleted)
            {
                global::Util.CallFrameDelayed(1, () => Answer(i_check, onStatus, onError));
                return;
            }
            CheckIPResponse response = i_check.Status == TaskStatus.RanToCompletion ? i_check.Result : null;
            if (response == null || !response.ResponseStatus)
            {
                logger.Warning("OFAC check failed: " + (response == null ? "no response" : response.Reason + " " + response.Detail));
                onError();
                return;
            }
            onStatus(response.Action);
        }
    }
}
