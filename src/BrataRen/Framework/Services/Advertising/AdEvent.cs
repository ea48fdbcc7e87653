namespace BrataRen.Framework.Services.Advertising
{
    /// <summary>
    /// What an ad network reports to the listeners added through IAdvertising.AddListener.
    /// </summary>
    public enum AdEvent
    {
        BANNER_SHOWN,
        BANNER_DISMISSED,
        BANNER_FAILED,
        INTERSTITIAL_LOADED,
        INTERSTITIAL_FAILED,
        INTERSTITIAL_SHOWN,
        INTERSTITIAL_DISMISSED,
        REWARDED_LOADED,
        REWARDED_FAILED,
        REWARDED_SHOWN,
        REWARDED_DISMISSED,
        REWARDED_REWARD_RECEIVED
    }
}
