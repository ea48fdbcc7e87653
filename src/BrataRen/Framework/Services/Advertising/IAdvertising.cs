/*
 * Advertising contract for banners, interstitials and rewarded videos, with ad event listeners. It
 * also receives an analytics provider through the obsolete IHasOPDependency interface.
 * Interstitial and rewarded calls take an ad unit id string.
 */
using System;

using BrataRen.Framework.Services.Analytics;

namespace BrataRen.Framework.Services.Advertising
{
    public interface IAdvertising : IProvider,
        IHasOPDependency<IAnalyticsService>, IService
    {
        // Banner
        bool IsBannerShown();
        void ShowBanner();
        void HideBanner();
        void SetBannerPosition(BannerPosition bannerPosition);

        // Interstitial
        void ShowInterstitial(string adUnitId, bool reloadAfterDismiss = false);
        /// <summary>
        /// Interstitials and rewarded videos both have prepare, loaded, loading and can-show calls.
        /// </summary>
        void PrepareInterstitial(string adUnitId);
        bool IsInterstitialLoaded(string adUnitId);
        bool IsInterstitialLoading(string adUnitId);
        bool CanShowInterstitial(string adUnitId);

        // Rewarded Video
        void EnableRewardedVideo();
        void PrepareRewardedVideo(string adUnitId);
        void ShowRewardedVideo(string adUnitId, bool reloadAfterDismiss = false);
        bool IsRewardedVideoLoaded(string unitType);
        bool IsRewardedVideoLoading(string unitType);
        bool CanShowRewardedVideo(string unitType);

        // Listener Methods
        void ResetListeners();
        /// <summary>
        /// Each listener is tied to one AdEvent type; singleFire defaults to false.
        /// </summary>
        void AddListener(AdEvent eventType, Action<AdEvent, AdEventData> callBack, bool singleFire = false);
        void RemoveListener(AdEvent eventType, Action<AdEvent, AdEventData> callBack);
    }
}
