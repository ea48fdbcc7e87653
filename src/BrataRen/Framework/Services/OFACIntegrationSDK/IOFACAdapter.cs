/*
 * Performs an OFAC IP check asynchronously; OFACIntegrationService polls the returned task each
 * frame.
 */
using System.Threading.Tasks;

namespace BrataRen.Framework.Services.OFACIntegrationSDK
{
    public interface IOFACAdapter
    {
        Task<CheckIPResponse> CheckIP(CheckIPRequest i_request);
    }
}
