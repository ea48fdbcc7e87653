/// <summary>
/// Ad unit key strings, each equal to its constant's name.
/// </summary>
public static class MoPubAdUnits
{
	public const string REWARDED_VID = "REWARDED_VID";
	public const string INTERSTITIAL = "INTERSTITIAL";
	public const string BANNER = "BANNER";
}
