/*
 * Base class for analytics back ends plugged into AnalyticsService. It holds the service reference
 * and readiness flag, creates a logger on first use, and declares the tracking operations each
 * back end implements. Subclasses read their settings in Start through SetConfigFromContext. That
 * method pulls values from the "AnalyticsService" section of the shared Context and applies the
 * Required and Nullable bits of ConfigOptions.
 */
using UnityEngine;

using System.Collections.Generic;
using BrataRen.Framework.Context;
using System;
using BrataRen.Framework.Logger;
using BrataRen.Framework.Core;
using BrataRen.Framework.Services.Database;

namespace BrataRen.Framework.Services.Analytics
{
  public abstract class AbstractAnalyticsAdapter : IAnalyticsAdapter
  {
    /// <summary>
    /// Requested for the concrete subclass type on first access and cached afterwards.
    /// </summary>
    protected LogWriter logger
    {
      get
      {
        if (_logger == null)
        {
          _logger = GGLogger.GetLogWriter(this.GetType());
        }

        return _logger;
      }

      // The setter discards any value, so only the getter ever fills the backing field.
      private set { }
    }

    private LogWriter _logger;

    protected AnalyticsService service;
    /// <summary>
    /// Subclasses set this in their Start; it stays false until then and is what IsReady returns.
    /// </summary>
    protected bool isReady;

    public virtual void SetService(AnalyticsService i_service)
    {
      service = i_service;
    }

    public IAnalyticsService GetService()
    {
      return service;
    }

    public virtual void Start()
    {
    }

    public virtual void Awake()
    {
    }

    public virtual void Destroy()
    {
    }

    public bool IsReady()
    {
      return isReady;
    }

    public abstract object CreateServerRevenueEvent(int i_amount, Dictionary<string, string> i_parameters = null);

    public abstract void TrackRevenue(int i_amount, Dictionary<string, string> i_parameters = null);

    public abstract void TrackEvent(string i_eventName, Dictionary<string, string> i_eventData = null);

    public abstract void AddConfigFromContext(string i_key, Func<string> i_data);

    public abstract void RemoveConfigFromContext(string i_key);

    public abstract void DestroyAnalyticsData();

    public abstract string GetImplementationId();


    #region Helpers

    protected readonly string CONTEXT_DOES_NOT_CONTAIN_MANDATORY_X = "The context does not contain mandotary property '{0}'. Analytics Service will not be initialized.";

    protected readonly string CONTEXT_DOES_NOT_CONTAIN_A_VALID_X_TYPE_Y =
      "The context does not contain a valid {0}. It should be type of {1}.";

    /// <summary>
    /// There are three outcomes. A missing key fails only when Required is set; otherwise it
    /// returns true and leaves i_configVar unchanged. A present value that is null or not a T fails
    /// unless Nullable is set, in which case i_configVar becomes null. Anything else is assigned.
    /// With i_options = 3 (Required | Nullable), a missing key fails, but a wrong-typed value
    /// writes null and succeeds.
    /// </summary>
    protected bool SetConfigFromContext<T>(ref T i_configVar, string i_contextKey, int i_options = 0) where T : class
    {
      Context.Context context = Context.Context.GetInstance();

      if (!context.ContainsData("AnalyticsService", i_contextKey))
      {
        if (CheckOption(i_options, ConfigOptions.Required))
        {
          logger.Critical(string.Format(CONTEXT_DOES_NOT_CONTAIN_MANDATORY_X, i_contextKey));
          return false;
        }

        return true;
      }

      var data = context.GetData("AnalyticsService", i_contextKey) as T;

      if (data == null && !(CheckOption(i_options, ConfigOptions.Nullable)))
      {
        logger.Critical(string.Format(CONTEXT_DOES_NOT_CONTAIN_A_VALID_X_TYPE_Y, i_contextKey, typeof(T)));

        return false;
      }

      i_configVar = data;

      return true;
    }

    /// <summary>
    /// Follows the same rules as SetConfigFromContext; the extra IComparable bound on T is the only
    /// difference.
    /// </summary>
    protected bool SetConfigEnumFromContext<T>(ref T i_configVar, string i_contextKey, int i_options = 0) where T : class, IComparable
    {
      Context.Context context = Context.Context.GetInstance();

      if (!context.ContainsData("AnalyticsService", i_contextKey))
      {
        if (CheckOption(i_options, ConfigOptions.Required))
        {
          logger.Critical(string.Format(CONTEXT_DOES_NOT_CONTAIN_MANDATORY_X, i_contextKey));
          return false;
        }

        return true;
      }

      var data = context.GetData("AnalyticsService", i_contextKey) as T;

      if (data == null && !(CheckOption(i_options, ConfigOptions.Nullable)))
      {
        logger.Critical(string.Format(CONTEXT_DOES_NOT_CONTAIN_A_VALID_X_TYPE_Y, i_contextKey, typeof(T)));

        return false;
      }

      i_configVar = data;

      return true;
    }

    /// <summary>
    /// Tests bit flags: with options 3, CheckOption(3, 2) gives 3 &amp; 2 = 2, which is true; with
    /// options 1 it gives 0, which is false.
    /// </summary>
    protected static bool CheckOption(int i_options, int i_option)
    {
      return (i_options & i_option) == i_option;
    }

    #endregion
  }
}
