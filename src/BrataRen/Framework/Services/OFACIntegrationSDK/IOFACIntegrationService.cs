using System;

namespace BrataRen.Framework.Services.OFACIntegrationSDK
{
    public interface IOFACIntegrationService
    {
        /// <summary>
        /// onStatus gets the client's status ("enabled" allows purchases); onError runs when the
        /// check fails.
        /// </summary>
        void CheckStatusForClient(Action<string> onStatus, Action onError);
    }
}
