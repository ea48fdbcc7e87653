/*
 * Adapts the AdSimulator component to the IAdvertising interface so ad calls can run without a
 * real network. Awake finds or creates the simulator and hands it this adapter, and Start builds
 * the listener tables. After that, each request method checks the simulator's flags and timers and
 * starts its coroutines, while the simulator reports back through FireListeners. Listeners are
 * kept per AdEvent in two tables: persistent callbacks, and single-fire callbacks that are dropped
 * after their first call. The infoId arguments are ignored, so all placements share one rewarded,
 * one interstitial and one banner state.
 */
using UnityEngine;

using System.Collections.Generic;
using System;
using System.Collections;
using BrataRen.Framework.Services.Advertising;
using BrataRen.Framework.Services.Analytics;

namespace BrataRen.Framework.Services.AdSimulator
{
  public class AdSimulatorAdapter : IAdvertising, IProvider, IHasOPDependency<IAnalyticsService>, IService
  {
    /// <summary>
    /// Set in Awake, either to an existing scene object or to a freshly instantiated prefab.
    /// </summary>
    private AdSimulator simulator;

    #region Listener

    /// <summary>
    /// Listeners.
    /// </summary>
    private Dictionary<AdEvent,
      List<Action<AdEvent, AdEventData>>> _listeners;

    /// <summary>
    /// Single-fire callbacks per event, consumed in FIFO order by FireListeners.
    /// </summary>
    private Dictionary<AdEvent,
      Queue<Action<AdEvent, AdEventData>>> _oneTimeListeners;

    #endregion
    #region Helpers

    private readonly string _prefix = "[AdSimulatorAdapter] ";

    /// <summary>
    /// The argument is concatenated after the prefix, so its ToString text is what gets logged.
    /// </summary>
    private void Log(IComparable<string> toPrint)
    {
      UnityEngine.Debug.Log(_prefix + toPrint);
    }


    /// <summary>
    /// Reuses a scene object named "AdSimulator" if one exists. Otherwise it instantiates the
    /// Resources prefab of that name, stretches its RectTransform to zero offsets, and puts its
    /// Canvas on the main camera with a high sorting order. Either way, Init links the simulator
    /// back to this adapter.
    /// </summary>
    public void Awake()
    {
      if (GameObject.Find("AdSimulator") != null)
      {
        simulator = GameObject.Find("AdSimulator").GetComponent<AdSimulator>();
        simulator.gameObject.SetActive(true);
      } else
      {
        GameObject newSimulator = GameObject.Instantiate<GameObject>(Resources.Load<GameObject>("AdSimulator"));
        newSimulator.transform.localPosition = Vector3.zero;
        newSimulator.transform.localScale = Vector3.one;
        newSimulator.gameObject.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
        newSimulator.gameObject.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
        newSimulator.transform.gameObject.SetActive(true);
        Canvas canvas = newSimulator.GetComponent<Canvas>();
        canvas.worldCamera = Camera.main;
        // This branch requires a scene object named "Canvas" with a Canvas component, whose
        // sorting layer is copied.
        canvas.sortingLayerID = GameObject.Find("Canvas").GetComponent<Canvas>().sortingLayerID;
        canvas.sortingOrder = 9999;
        simulator = newSimulator.GetComponent<AdSimulator>();
      }
      simulator.Init(this);
    }

    /// <summary>
    /// Events must not fire before this runs, because the dictionaries used by FireListeners and
    /// AddListener are only created here.
    /// </summary>
    public void Start()
    {
      ResetListeners();
    }

    #endregion

    #region ProviderOverride

    public void EnableRewardedVideo()
    {
      Log("Enabling rewarded video!");
    }

    public void PrepareRewardedVideo(string infoId)
    {
      // The loading check stops a second call from starting a duplicate coroutine while one is
      // counting, and the loaded check skips the work when an ad is already ready.
      if (IsRewardedVideoLoading(infoId)) return;
      if (IsRewardedVideoLoaded(infoId)) return;
      Log("Preparing rewarded video!");
      simulator.StartCoroutine(simulator.PrepareRewarded());
    }

    public bool CanShowRewardedVideo(string infoId)
    {
      return simulator.isRewardedReady;
    }

    /// <summary>
    /// Does nothing beyond logging when no rewarded ad is ready.
    /// </summary>
    public void ShowRewardedVideo(string infoId, bool reloadAfterDismiss = false)
    {
      Log("Showing rewarded video!");
      if (simulator.isRewardedReady) {
        simulator.ShowFullScreenAd("rewarded", reloadAfterDismiss);
      }
    }

    public bool IsRewardedVideoLoaded(string infoId)
    {
      return simulator.isRewardedReady;
    }

    /// <summary>
    /// Loading is worked out from the fill timer, which is above zero from the request until the fill.
    /// </summary>
    public bool IsRewardedVideoLoading(string infoId)
    {
      return simulator.isRewardedReady == false && simulator.RewardedFillTimer > 0.01f;
    }

    public void ShowBanner()
    {
      // While the banner is unready, the request only starts a load; PrepareBanner shows the
      // banner itself once it fills.
      if (!simulator.isBannerReady)
      {
        simulator.StartCoroutine(simulator.PrepareBanner());
      }
      else
      {
        Log("Showing banner");
        simulator.ShowBanner();
      }
    }

    /// <summary>
    /// Leaves isBannerReady set, so the next ShowBanner shows the banner immediately without
    /// waiting.
    /// </summary>
    public void HideBanner()
    {
      Log("Hiding banner");
      simulator.HideBanner();
    }

    public bool IsBannerShown()
    {
      return simulator.IsBannerVisible();
    }

    public void SetBannerPosition(BannerPosition bannerPosition)
    {
      Log("Banner position is set to: "+bannerPosition);
    }

    public bool CanShowInterstitial(string infoId)
    {
      return simulator.isInterstitialReady;

    }

    public void ShowInterstitial(string infoId, bool reloadAfterDismiss = false)
    {
      if (simulator.isInterstitialReady)
      {
        Log("Showing interstitial video!");
        simulator.ShowFullScreenAd("interstitial", reloadAfterDismiss);
      }
    }

    /// <summary>
    /// Uses the same guards as PrepareRewardedVideo, checked in loaded-then-loading order.
    /// </summary>
    public void PrepareInterstitial(string infoId)
    {
      if (IsInterstitialLoaded(infoId)) return;
      if (IsInterstitialLoading(infoId)) return;
      Log("Preparing interstitial video!");
      simulator.StartCoroutine(simulator.PrepareInterstitial());
    }

    public bool IsInterstitialLoaded(string infoId)
    {
      return simulator.isInterstitialReady;
    }

    /// <summary>
    /// Mirrors IsRewardedVideoLoading: it is true from the first fill step until the fill, because
    /// PrepareInterstitial raises the timer to 0.5 before its first wait and zeroes it on fill.
    /// </summary>
    public bool IsInterstitialLoading(string infoId)
    {
      return simulator.isInterstitialReady == false && simulator.InterstitialFillTimer > 0.01f;
    }

    /// <summary>
    /// Replaces both tables, dropping every registered callback, and gives every AdEvent value an
    /// empty list and queue so later lookups need no key checks.
    /// </summary>
    public void ResetListeners()
    {
      _listeners = new Dictionary<AdEvent, List<Action<AdEvent, AdEventData>>>();
      _oneTimeListeners = new Dictionary<AdEvent, Queue<Action<AdEvent, AdEventData>>>();
      foreach (AdEvent eventType in Enum.GetValues(typeof(AdEvent)))
      {
        _listeners[eventType] = new List<Action<AdEvent, AdEventData>>();
        _oneTimeListeners[eventType] = new Queue<Action<AdEvent, AdEventData>>();
      }
    }

    public void AddListener(AdEvent eventType,
      Action<AdEvent, AdEventData> callBack, bool singleFire = false)
    {
      if (singleFire)
      {
        _oneTimeListeners[eventType].Enqueue(callBack);
      }
      else
      {
        _listeners[eventType].Add(callBack);
      }
    }

    /// <summary>
    /// Only persistent callbacks can be removed; a single-fire callback stays queued until its
    /// event fires.
    /// </summary>
    public void RemoveListener(AdEvent eventType,
      Action<AdEvent, AdEventData> callBack)
    {
      _listeners[eventType].Remove(callBack);
    }

    /// <summary>
    /// Single-fire callbacks run first, in registration order, and one enqueued for the same event
    /// during this loop runs in the same call. Persistent callbacks then run from last registered
    /// to first. A callback that removes itself shifts only later indices, and those have already
    /// run.
    /// </summary>
    public void FireListeners(AdEvent eventType, AdEventData eventData)
    {
      while (_oneTimeListeners[eventType].Count > 0)
      {
        _oneTimeListeners[eventType].Dequeue()(eventType, eventData);
      }

      for (int i = _listeners[eventType].Count - 1; i >= 0; i--)
      {
        Action<AdEvent, AdEventData> listener = _listeners[eventType][i];
        listener(eventType, eventData);
      }
    }

    #endregion

    /// <summary>
    /// The analytics provider is accepted but only logged.
    /// </summary>
    public void RegisterProvider(IAnalyticsService provider)
    {
      Debug.Log("[DummyAdAdapter] Analytics disabled for editor!");
    }

    public void Destroy()
    {
    }
  }
}
