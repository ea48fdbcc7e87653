/*
 * Carries the advertising id from an Adjust callback; GramAnalyticsAdapter matches its TYPE to
 * forward the id once.
 */
using BrataRen.Framework.Services.Messaging;

namespace BrataRen.Framework.Services.Analytics
{
  public class AdjustAttributionEvent : AnalyticsImplementationEvent
  {
    public const string TYPE = "AdjustAttributionEvent";

    public AdjustAttributionEvent(string adId) : base(TYPE, null)
    {
      this.adId = adId;
    }

    public string adId { get; internal set; }
  }
}
