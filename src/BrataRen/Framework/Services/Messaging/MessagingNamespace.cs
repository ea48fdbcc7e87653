// AdjustAttributionEvent and AnalyticsImplementationEvent import this namespace; nothing in it is used.
namespace BrataRen.Framework.Services.Messaging
{
}
