/*
 * Sends revenue and named events to the Adjust SDK. Adjust session and event callbacks that carry
 * an advertising id become AdjustAttributionEvent messages on the owning AnalyticsService. Start
 * must run after SetService, because it reads the service environment. It stops early, leaving
 * isReady false, when required context settings are missing. ConfigOptions, also declared here,
 * holds the bit flags that the base class's SetConfigFromContext tests.
 */
using com.adjust.sdk;
using BrataRen.Framework.Core;
using System.Collections.Generic;
using UnityEngine;
using BrataRen.Framework.Context;

namespace BrataRen.Framework.Services.Analytics
{
  public class AdjustAdapter : AbstractAnalyticsAdapter
  {
    public const string IMPLEMENTATION_ID = "Adjust";

    private string appToken;

    private string revenueEventToken;

    private string attributionEventToken;

    /// <summary>
    /// Maps event names passed to TrackEvent to Adjust event tokens; it stays null when the context
    /// has no entry.
    /// </summary>
    private Dictionary<string, string> customEventTokenMap;

    private const string PARAMETER__ISO_CURRENCY_CODE = "isoCurrencyCode";

    public override void Start()
    {
      base.Start();

      isReady = SetConfigFromContext();

      if (!isReady)
        return;

      // DEVELOPMENT and TEST map to the sandbox with verbose logging; any other environment is
      // production with info logging.
      AdjustEnvironment environment = service.environment == GGEnvironment.DEVELOPMENT || service.environment == GGEnvironment.TEST ?
        AdjustEnvironment.Sandbox :
        AdjustEnvironment.Production;

      AdjustConfig config =
        new AdjustConfig(appToken, environment);

      config.setLogLevel(environment == AdjustEnvironment.Sandbox ? AdjustLogLevel.Verbose : AdjustLogLevel.Info);
      // Both success callbacks publish the adid to the service; the failure callbacks only log.
      config.setSessionSuccessDelegate(OnAdjustSessionSuccessDelegate, IMPLEMENTATION_ID);
      config.setSessionFailureDelegate(OnAdjustSessionFailureDelegate, IMPLEMENTATION_ID);
      config.setEventSuccessDelegate(OnAdjustEventSuccessDelegate, IMPLEMENTATION_ID);
      config.setEventFailureDelegate(OnAdjustEventFailureDelegate, IMPLEMENTATION_ID);

      Adjust.start(config);
    }

    /// <summary>
    /// The amount is in hundredths, so 499 becomes 4.99 in the currency taken from the parameters,
    /// USD by default.
    /// </summary>
    public override void TrackRevenue(int i_amount, Dictionary<string, string> i_parameters = null)
    {
      var revenue = new AdjustEvent(revenueEventToken);

      revenue.setRevenue(i_amount / 100f, getIsoCurrencyCode(i_parameters));

      Adjust.trackEvent(revenue);
    }

    /// <summary>
    /// Builds the same event as TrackRevenue but returns it untracked, for the caller to send.
    /// </summary>
    public override object CreateServerRevenueEvent(int i_amount, Dictionary<string, string> i_parameters = null)
    {
      var revenue = new AdjustEvent(revenueEventToken);

      revenue.setRevenue(i_amount / 100f, getIsoCurrencyCode(i_parameters));

      return revenue;
    }

    /// <summary>
    /// Event names without a token in the map are logged and skipped; i_eventData is not forwarded
    /// to Adjust.
    /// </summary>
    public override void TrackEvent(string i_eventName, Dictionary<string, string> i_eventData = null)
    {
      if (customEventTokenMap == null || !customEventTokenMap.ContainsKey(i_eventName))
      {
        logger.Debug(string.Format("Event '{0}' is not defined for this adapter.", i_eventName));
        return;
      }

      var adjustEvent = new AdjustEvent(customEventTokenMap[i_eventName]);
      Adjust.trackEvent(adjustEvent);
    }

    /// <summary>
    /// Payload values supplied this way are not used by this adapter.
    /// </summary>
    public override void AddConfigFromContext(string i_key, System.Func<string> i_data)
    {
    }

    public override void RemoveConfigFromContext(string i_key)
    {
    }

    #region Delegates
    
    private void OnAdjustSessionSuccessDelegate(AdjustSessionSuccess i_obj)
    {
      logger.Debug("We got adjust adid via session. Publishing event through proxy.");
      GetService().PublishEvent(new AdjustAttributionEvent(i_obj.Adid));
    }

    private void OnAdjustSessionFailureDelegate(AdjustSessionFailure i_obj)
    {
      logger.Debug("Ad ID cannot be retrieved because session failed.");
    }

    private void OnAdjustEventSuccessDelegate(AdjustEventSuccess i_obj)
    {
      logger.Debug("We got adjust adid via event. Publishing event through proxy.");
      GetService().PublishEvent(new AdjustAttributionEvent(i_obj.Adid));
    }

    private void OnAdjustEventFailureDelegate(AdjustEventFailure i_obj)
    {
      logger.Debug("Ad ID cannot be retrieved because event failed.");
    }
    #endregion

    #region Helpers

    /// <summary>
    /// Falls back to USD when the parameters are null or lack the isoCurrencyCode key.
    /// </summary>
    private string getIsoCurrencyCode(Dictionary<string, string> i_parameters)
    {
      bool parametersGiven = i_parameters != null;
      bool parametersHasCurrencyCode = parametersGiven && i_parameters.ContainsKey(PARAMETER__ISO_CURRENCY_CODE);

      if (parametersHasCurrencyCode)
        return i_parameters[PARAMETER__ISO_CURRENCY_CODE];

      return "USD";
    }


    #endregion
    public override string GetImplementationId()
    {
      return IMPLEMENTATION_ID;
    }

    /// <summary>
    /// Only AdjustAppToken is required. The other keys may be absent, which leaves their fields
    /// null, but a present value of the wrong type fails the whole read.
    /// </summary>
    private bool SetConfigFromContext()
    {
      Context.Context context = Context.Context.GetInstance();

      if (!context.HasContext("AnalyticsService"))
      {
        logger.Critical("The context 'AnalyticsService' is not defined. Analytics Service will not be initialized.");
        return false;
      }

      if (!SetConfigFromContext(ref appToken, "AdjustAppToken", ConfigOptions.Required))
        return false;
      if (!SetConfigFromContext(ref revenueEventToken, "AdjustRevenueEventToken"))
        return false;
      if (!SetConfigFromContext(ref attributionEventToken, "AdjustAttributionEventToken"))
        return false;
      if (!SetConfigFromContext(ref customEventTokenMap, "AdjustCustomEventTokenMap"))
        return false;

      return true;
    }

    public override void DestroyAnalyticsData()
    {
    }
  }

  /// <summary>
  /// Bit flags combined with | into i_options: Required is 1 and Nullable is 2, so both together
  /// are 3.
  /// </summary>
  public static class ConfigOptions
  {
    public static readonly int None = 0;
    public static readonly int Required = 1;
    public static readonly int Nullable = (1 << 1);
  }
}
