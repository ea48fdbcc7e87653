/*
 * Stands in for a real ad network inside Unity: it shows banner and full-screen ad panels, fakes
 * load delays with coroutines, and reports each state change through the AdSimulatorAdapter passed
 * to Init, which must happen before any method that fires events. The adapter starts the Prepare
 * coroutines on this component, and a finished Prepare sets the matching ready flag.
 * ShowFullScreenAd opens the panel and records which kind is playing, and Update advances that
 * kind's timer each frame. A button click ends in CloseFullScreenAd, which clears the flag and can
 * start a reload. The shared fullScreenAdType string picks the branch in each step: "interstitial"
 * selects the interstitial branch, and any other value is treated as rewarded.
 */
using BrataRen.Framework.Services.Advertising;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.Framework.Services.AdSimulator
{
  public class AdSimulator : MonoBehaviour
  {
    /// <summary>
    /// Subscribers to OnApplicationPause receive true when a full-screen ad opens and false when it
    /// closes.
    /// </summary>
    public delegate void AdSimulatorPauseHandler(bool val);

    public GameObject bannerContainer;
    public GameObject fullScreenAdContainer;

    public Button closeButton;
    public Button skipWithSuccessButton;
    public Button skipWuthFailureButton;

    public GameObject durationContainer;
    public Text durationText;
    public Text videoTypeText;

    string adType;
    /// <summary>
    /// Starts empty, so before any ad is shown, GetRemainingVideoDuration and Update take the
    /// rewarded branch.
    /// </summary>
    private string fullScreenAdType = string.Empty;
   
    public bool canFillBanner;
    public float BannerFillDuration;
    public bool isBannerReady;
    
    public bool canFillIntersitial;
    public float InterstitialFillDuration;
    /// <summary>
    /// Counts up in 0.5 steps while a load is running and is reset to 0 on fill; the adapter reads
    /// a value above 0.01 as "loading".
    /// </summary>
    public float InterstitialFillTimer;
    public float InterstitialDuration;
    /// <summary>
    /// Counts playback seconds up to InterstitialDuration and is zeroed when the ad closes.
    /// </summary>
    public float InterstitialTimer;
    public bool isInterstitialReady;

    public bool canFillRewarded;
    public float RewardedFillDuration;
    public float RewardedFillTimer;
    public float RewardedDuration;
    public float RewardedTimer;
    public bool isRewardedReady;

    /// <summary>
    /// Set on each show from the reloadAfterDismiss argument and read on close to decide whether a
    /// fresh load starts.
    /// </summary>
    private bool reloadInterstitialAfterDismiss;
    private bool reloadRewardedAfterDismiss;
    AdSimulatorAdapter adapter;

    /// <summary>
    /// Singleton instance.
    /// </summary>
    private static AdSimulator instance;

    public event AdSimulatorPauseHandler OnApplicationPause;

    /// <summary>
    /// Singleton instance.
    /// </summary>
    public static AdSimulator Instance
    {
      get
      {
        return instance;
      }
    }


    void Awake()
    {
      // Each Awake overwrites the static field, so the last AdSimulator to wake becomes Instance.
      instance = this;
    }

    public void Init(AdSimulatorAdapter adSimulatorAdapter)
    {
      adapter = adSimulatorAdapter;
    }

    private void Start()
    {
      closeButton.onClick.AddListener(() => OnCloseButtonClicked());
      skipWithSuccessButton.onClick.AddListener(() => OnSkipWithSuccessButtonClicked());
      skipWuthFailureButton.onClick.AddListener(() => OnSkipWithFailureButtonClicked());
    }

    /// <summary>
    /// Uses the timers of whichever kind fullScreenAdType names, with rewarded as the fallback. For
    /// example, RewardedDuration 5 and RewardedTimer 3.2 give 1.8.
    /// </summary>
    public float GetRemainingVideoDuration()
    {
      if (fullScreenAdType.Equals("interstitial"))
      {
        return InterstitialDuration - InterstitialTimer;
      }
      return RewardedDuration - RewardedTimer;
    }

    private void OnCloseButtonClicked()
    {
      CloseFullScreenAd(fullScreenAdType, true);
    }

    /// <summary>
    /// The close and success buttons both pass success = true, so only the failure button withholds
    /// the reward.
    /// </summary>
    private void OnSkipWithSuccessButtonClicked()
    {
      CloseFullScreenAd(fullScreenAdType, true);
    }

    private void OnSkipWithFailureButtonClicked()
    {
      CloseFullScreenAd(fullScreenAdType, false);
    }

    /// <summary>
    /// The flag is stored per kind, so reload choices for interstitial and rewarded ads are kept
    /// apart.
    /// </summary>
    public void ShowFullScreenAd(string type, bool reloadAfterDismiss = false)
    {
      fullScreenAdType = type;
      fullScreenAdContainer.gameObject.SetActive(true);
      if (fullScreenAdType.Equals("interstitial"))
      {
        adapter.FireListeners(AdEvent.INTERSTITIAL_SHOWN, null);
        reloadInterstitialAfterDismiss = reloadAfterDismiss;
      } else
      {
        adapter.FireListeners(AdEvent.REWARDED_SHOWN, null);
        reloadRewardedAfterDismiss = reloadAfterDismiss;
      }

      if(OnApplicationPause != null)
        OnApplicationPause.Invoke(true);
    }

    /// <summary>
    /// An interstitial close ignores success. A rewarded close fires REWARDED_DISMISSED first and
    /// then, on success, REWARDED_REWARD_RECEIVED, so listeners see the dismissal before the
    /// reward.
    /// </summary>
    public void CloseFullScreenAd(string type, bool success = true)
    {
      fullScreenAdType = type;
      if (fullScreenAdType.Equals("interstitial"))
      {
        adapter.FireListeners(AdEvent.INTERSTITIAL_DISMISSED, null);
        InterstitialTimer = 0;
        isInterstitialReady = false;
        // The ready flag is cleared before the reload starts, so PrepareInterstitial can set it
        // again when the fill completes.
        if(reloadInterstitialAfterDismiss)
          StartCoroutine(PrepareInterstitial());
      } else
      {
        adapter.FireListeners(AdEvent.REWARDED_DISMISSED, null);
        if(success)
          adapter.FireListeners(AdEvent.REWARDED_REWARD_RECEIVED, null);
        RewardedTimer = 0;
        isRewardedReady = false;
        if (reloadRewardedAfterDismiss)
          StartCoroutine(PrepareRewarded());
      }

      fullScreenAdContainer.gameObject.SetActive(false);

      if (OnApplicationPause != null)
        OnApplicationPause.Invoke(false);
    }

    /// <summary>
    /// The timer is raised before each half-second wait and compared after it, so the fill lands at
    /// the first multiple of 0.5 strictly above InterstitialFillDuration. With a duration of 2, the
    /// check sees 2.0 (not above), then 2.5, and fires INTERSTITIAL_LOADED after about 2.5 s. The
    /// timer stays above zero for the whole wait, which is what IsInterstitialLoading reads.
    /// </summary>
    public IEnumerator PrepareInterstitial()
    {
      if (canFillIntersitial)
      {
        while (true)
        {
          InterstitialFillTimer += 0.5f;
          yield return new WaitForSeconds(0.5f);
          if (InterstitialFillTimer > InterstitialFillDuration)
          {
            InterstitialFillTimer = 0;
            isInterstitialReady = true;
            adapter.FireListeners(AdEvent.INTERSTITIAL_LOADED, null);
            break;
          }
        }
      }
      else
      {
        adapter.FireListeners(AdEvent.INTERSTITIAL_FAILED, null);
      }
    }

    /// <summary>
    /// Follows the same stepping and comparison as PrepareInterstitial, using the rewarded fields
    /// and events.
    /// </summary>
    public IEnumerator PrepareRewarded()
    {
      if (canFillRewarded)
      {
        while (true)
        {
          RewardedFillTimer += 0.5f;
          yield return new WaitForSeconds(0.5f);
          if (RewardedFillTimer > RewardedFillDuration)
          {
            RewardedFillTimer = 0;
            isRewardedReady = true;
            adapter.FireListeners(AdEvent.REWARDED_LOADED, null);
            break;
          }
        }
      }
      else
      {
        adapter.FireListeners(AdEvent.REWARDED_FAILED, null);
      }
    }

    /// <summary>
    /// Waits once for BannerFillDuration seconds and then shows the banner directly, so a load
    /// started by a show request also ends in BANNER_SHOWN.
    /// </summary>
    public IEnumerator PrepareBanner()
    {
      if (canFillBanner)
      {
        yield return new WaitForSeconds(BannerFillDuration);
        isBannerReady = true;
        ShowBanner();
      }
      else
      {
        adapter.FireListeners(AdEvent.BANNER_FAILED, null);
      }
    }

    public void ShowBanner()
    {
      bannerContainer.gameObject.SetActive(true);
      adapter.FireListeners(AdEvent.BANNER_SHOWN, null);
    }

    public void HideBanner()
    {
      bannerContainer.gameObject.SetActive(false);
      adapter.FireListeners(AdEvent.BANNER_DISMISSED, null);
    }

    public bool IsBannerVisible()
    {
      // activeInHierarchy is also false when a parent object is inactive.
      return bannerContainer.gameObject.activeInHierarchy;
    }

    void Update()
    {
      // Timers advance only while the panel is active and stop once they reach their duration, so
      // the remaining time bottoms out near zero.
      if (fullScreenAdContainer.activeInHierarchy)
      {
        videoTypeText.text = fullScreenAdType;
        if (fullScreenAdType.Equals("interstitial"))
        {
          if(InterstitialTimer<InterstitialDuration)
            InterstitialTimer += Time.deltaTime;
        } else
        {
          if (RewardedTimer < RewardedDuration)
            RewardedTimer += Time.deltaTime;
        }
      }
      // These lines run every frame, even with no ad open. The close button appears only when no
      // time remains, and at that point the countdown is hidden; a remaining time of 1.8 displays
      // as 2.
      closeButton.gameObject.SetActive(GetRemainingVideoDuration() <= 0);
      durationContainer.SetActive(GetRemainingVideoDuration() > 0);
      durationText.text = Mathf.RoundToInt(GetRemainingVideoDuration()).ToString();
    }
  }
}
