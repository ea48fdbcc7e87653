/*
 * Ad formats; UNKOWN comes first, so it is the default value.
 */
namespace BrataRen.Framework.Services.Advertising
{
	public enum AdType
    {
		UNKOWN,
		BANNER,
		INTERSTITIAL,
		REWARDED_VIDEO
    }
}
