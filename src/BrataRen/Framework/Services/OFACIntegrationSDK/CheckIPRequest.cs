/*
 * Carries the IP address that CheckIP puts into its signed request. Its validation string is
 * always empty, whatever secret is passed.
 */
using BrataRen.Framework.Core;

namespace BrataRen.Framework.Services.OFACIntegrationSDK
{
    public class CheckIPRequest : GGRESTBaseResponse
    {
        public string IP;

        public CheckIPRequest(string i_ip)
        {
            IP = i_ip;
        }

        public override string CreateValidationString(string i_sharedS)
        {
            return string.Empty;
        }
    }
}
