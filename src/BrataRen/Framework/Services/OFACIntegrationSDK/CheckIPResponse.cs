/*
 * OFAC IP-check result: a false ResponseStatus counts as failure, with Reason and Detail logged;
 * otherwise Action becomes the status.
 */
namespace BrataRen.Framework.Services.OFACIntegrationSDK
{
    public class CheckIPResponse
    {
        public string Status { get; set; }
        public bool ResponseStatus { get; set; }
        public string Action { get; set; }
        public string Reason { get; set; }
        public string Detail { get; set; }
    }
}
