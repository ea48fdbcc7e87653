/*
 * Bridges AnalyticsService to the GA client. Start fills a GAConfig from app settings, the user
 * service and the "AnalyticsService" context, validates it and calls GA.Init; after that, tracking
 * calls go straight to GA. SetService also subscribes the adapter to implementation events from
 * other back ends, which it uses to forward the Adjust attribution id to GA at most once per
 * stored flag. Start needs SetService first, because mode selection reads the service environment.
 */
using BrataRen.Framework.Context;
using BrataRen.Framework.Core;
using BrataRen.Framework.BriraRio.SDK;
using BrataRen.Framework.Services.Database;
using BrataRen.Framework.Services.User;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BrataRen.Framework.Services.Analytics
{
  public class GramAnalyticsAdapter : AbstractAnalyticsAdapter
  {
    public const string IMPLEMENTATION_ID = "GramAnalytics";

    /// <summary>
    /// A flag in the service database that records that attribution was already tracked.
    /// </summary>
    private const string ATTRIBUTION_SENT_DB_KEY = "AttributionSent";

    private readonly GAConfig config = new GAConfig(true);

    public GramAnalyticsAdapter() : base()
    {
    }

    public override void Start()
    {
      base.Start();

      isReady = SetConfigFromContext() && GA.IsValidConfig(config);

      if (!isReady)
        return;

      GA.Init(config);
    }

    /// <summary>
    /// Passing null here unsubscribes from the current service before the reference is cleared.
    /// </summary>
    public override void Destroy()
    {
      SetService(null);

      base.Destroy();
    }

    /// <summary>
    /// Only a null argument removes the handler. It removes it from the service currently held,
    /// before base.SetService clears the field.
    /// </summary>
    public override void SetService(AnalyticsService i_service)
    {
      if (i_service != null)
        i_service.implementationEventDelegate += OnImplementationEventReceived;
      else if (service != null)
        service.implementationEventDelegate -= OnImplementationEventReceived;

      base.SetService(i_service);
    }

    public override void TrackRevenue(int i_amount, Dictionary<string, string> i_parameters = null)
    {
      GA.TrackRevenue(i_amount, i_parameters);
    }

    public override void TrackEvent(string i_eventName, Dictionary<string, string> i_eventData = null)
    {
      GA.TrackEvent(i_eventName, i_eventData);
    }

    public override object CreateServerRevenueEvent(int i_amount, Dictionary<string, string> i_parameters = null)
    {
      return GA.CreateServerRevenueEvent(i_amount, i_parameters);
    }

    /// <summary>
    /// Inserts or replaces the value factory in PayloadAdditions. A "PayloadExtras" context entry
    /// read later in Start replaces the whole dictionary.
    /// </summary>
    public override void AddConfigFromContext(string i_key, Func<string> i_data)
    {
      if (config.PayloadAdditions.ContainsKey(i_key))
      {
        config.PayloadAdditions[i_key] = i_data;
      }
      else
      {
        config.PayloadAdditions.Add(i_key, i_data);
      }
    }

    public override void RemoveConfigFromContext(string i_key)
    {
      if (config.PayloadAdditions.ContainsKey(i_key))
      {
        config.PayloadAdditions.Remove(i_key);
      }
    }


    #region Delegates

    /// <summary>
    /// Only AdjustAttributionEvent is handled, and other types fall through. The flag is set after
    /// GA.TrackAttribution, so any later id is skipped, even a different one.
    /// </summary>
    private void OnImplementationEventReceived(AnalyticsImplementationEvent i_e)
    {
      switch (i_e.type)
      {
        case AdjustAttributionEvent.TYPE:

          IPersistencyService databaseService = service.GetDB();

          bool attributionSent = databaseService.GetBool(ATTRIBUTION_SENT_DB_KEY);

          if (!attributionSent)
          {
            GA.TrackAttribution(((AdjustAttributionEvent) i_e).adId);
            databaseService.SetBool(ATTRIBUTION_SENT_DB_KEY, true);
          }
          else
          {
            logger.Debug("Adjust attribution sent previously. Skipping resending.");
          }

          break;
      }
    }

    #endregion

    public override string GetImplementationId()
    {
      return IMPLEMENTATION_ID;
    }

    /// <summary>
    /// Order matters: defaults come first (the app version, then the user service ids), then the
    /// context keys, and an absent key leaves its field unchanged. For example, with no
    /// "ApplicationVersion" key, AppSettings.version is kept. A present "PayloadExtras" replaces
    /// PayloadAdditions, dropping entries added earlier.
    /// </summary>
    public bool SetConfigFromContext()
    {
      config.ApplicationVersion = AppSettings.version;

      if (ServiceLocator.Instance.HasService<IUserService>())
      {
        IUserService userService = ServiceLocator.Instance.GetService<IUserService>();
        config.SetIDFA(userService.GetIDFA());
        config.SetUserId(userService.GetUserID());
      }

      Context.Context context = Context.Context.GetInstance();

      if (!context.HasContext("AnalyticsService"))
      {
        logger.Critical("The context 'AnalyticsService' is not defined. Analytics Service will not be initialized.");
        return false;
      }

      if (!SetConfigFromContext(ref config.ApplicationId, "ApplicationId", ConfigOptions.Required))
        return false;
      if (!SetConfigFromContext(ref config.ApplicationVersion, "ApplicationVersion"))
        return false;
      if (!SetConfigFromContext(ref config.IDFA, "IDFA"))
        return false;
      if (!SetConfigFromContext(ref config.UserUniqueId, "UserUniqueId"))
        return false;
      if (!SetConfigFromContext(ref config.PayloadAdditions, "PayloadExtras"))
        return false;

      // BufferType is cast directly rather than with as, and it defaults to SYNC when the key is
      // absent.
      if (Context.Context.GetInstance()
        .ContainsData("AnalyticsService", "BufferType"))
      {
        config.bufferType = (BufferType) Context.Context.GetInstance()
          .GetData("AnalyticsService", "BufferType");
      }
      else
      {
        config.bufferType = BufferType.SYNC;
      }

      // Uses the same environment rule as the Adjust adapter: DEVELOPMENT and TEST select DEBUG,
      // and everything else selects PROD.
      config.SetMode((service.environment == GGEnvironment.DEVELOPMENT || service.environment == GGEnvironment.TEST) ?
        Mode.DEBUG :
        Mode.PROD);

      return true;
    }

    public override void DestroyAnalyticsData()
    {
      Debug.Log("------------------------------- delete 002");
      GA.DestroyAnalyticsData();
    }
  }
}
