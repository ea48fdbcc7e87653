/*
 * Ad consent states, with Unknown first and so the default value.
 */
namespace BrataRen.Framework.Services.Advertising
{
    public enum ConsentStatus
    {
        Unknown,
        Denied,
        DoNotTrack,
        PotentialWhitelist,
        Consented
    }
}
