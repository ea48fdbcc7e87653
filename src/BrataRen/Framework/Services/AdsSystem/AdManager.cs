using System;
using BrataRen.Framework.Services.Advertising;
using UnityEngine;

namespace BrataRen.Framework.Services.AdsSystem
{
    /// <summary>
    /// The game's ad rules over the ad network (IAdvertising). Nothing is shown before Initialize,
    /// which Main calls once the scene is up. Banners and interstitials stop once remove-ads is
    /// owned; the rewarded video stays, since the player asks for it.
    /// </summary>
    public class AdManager : AbstractService, IService
    {
        [ServiceDependency(typeof(IAdvertising))]
        private IAdvertising advertising;

        private bool initialized;
        private bool bannerWanted;
        private float lastInterstitialTime = float.NegativeInfinity;
        private Action<bool> pendingReward;

        public AdManager() : base(null)
        {
        }

        public void Awake()
        {
        }

        public void Start()
        {
        }

        public void Destroy()
        {
        }

        /// <summary>
        /// Starts the ad network (the simulator needs the scene's "Canvas") and loads the first
        /// interstitial and rewarded video.
        /// </summary>
        public void Initialize()
        {
            if (initialized)
            {
                return;
            }
            advertising.Awake();
            advertising.Start();
            advertising.AddListener(AdEvent.BANNER_SHOWN, OnBannerShown);
            advertising.AddListener(AdEvent.REWARDED_REWARD_RECEIVED, (e, data) => FinishRewardedVideo(true));
            // The simulator reports the reward right after the dismiss, so the dismiss waits a
            // frame before it counts as no reward.
            advertising.AddListener(AdEvent.REWARDED_DISMISSED, (e, data) => global::Util.CallFrameDelayed(1, () => FinishRewardedVideo(false)));
            advertising.EnableRewardedVideo();
            advertising.PrepareInterstitial(MoPubAdUnits.INTERSTITIAL);
            advertising.PrepareRewardedVideo(MoPubAdUnits.REWARDED_VID);
            initialized = true;
        }

        public void ShowBanner()
        {
            if (!initialized || GameServices.StoreManager.hasRemoveAds)
            {
                return;
            }
            bannerWanted = true;
            advertising.ShowBanner();
        }

        public void HideBanner()
        {
            bannerWanted = false;
            if (initialized)
            {
                advertising.HideBanner();
            }
        }

        /// <summary>
        /// Shows an interstitial only when AdsConfig enables them, at least minInterstitialInterval
        /// seconds (game time) after the last one, and without remove-ads. One that is not loaded
        /// yet is requested for next time.
        /// </summary>
        public void ShowInterstitialWithRules()
        {
            if (!initialized || GameServices.StoreManager.hasRemoveAds)
            {
                return;
            }
            ConfigEntity[] configs = ConfigManager.GetConfigEntities(Entitas.Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.AdsConfig));
            if (configs.Length == 0 || !configs[0].adsConfig.isInterstitialEnabled
                || Time.time - lastInterstitialTime < configs[0].adsConfig.minInterstitialInterval)
            {
                return;
            }
            if (!advertising.CanShowInterstitial(MoPubAdUnits.INTERSTITIAL))
            {
                advertising.PrepareInterstitial(MoPubAdUnits.INTERSTITIAL);
                return;
            }
            lastInterstitialTime = Time.time;
            advertising.ShowInterstitial(MoPubAdUnits.INTERSTITIAL, true);
        }

        /// <summary>
        /// onComplete(true) once the reward is received; false when the video is not loaded or is
        /// dismissed without the reward.
        /// </summary>
        public void ShowRewardedVideo(Action<bool> onComplete)
        {
            if (!initialized || !advertising.CanShowRewardedVideo(MoPubAdUnits.REWARDED_VID))
            {
                if (initialized)
                {
                    advertising.PrepareRewardedVideo(MoPubAdUnits.REWARDED_VID);
                }
                onComplete(false);
                return;
            }
            pendingReward = onComplete;
            advertising.ShowRewardedVideo(MoPubAdUnits.REWARDED_VID, true);
        }

        private void FinishRewardedVideo(bool i_rewarded)
        {
            Action<bool> onComplete = pendingReward;
            pendingReward = null;
            if (onComplete != null)
            {
                onComplete(i_rewarded);
            }
        }

        /// <summary>
        /// A banner still loading when it was hidden (or remove-ads was bought) shows itself when
        /// the fill ends; it is taken down again.
        /// </summary>
        private void OnBannerShown(AdEvent i_event, AdEventData i_data)
        {
            if (!bannerWanted || GameServices.StoreManager.hasRemoveAds)
            {
                advertising.HideBanner();
            }
        }
    }
}
