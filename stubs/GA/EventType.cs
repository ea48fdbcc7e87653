// stand-in for the analytics SDK client (BrataRen.Framework.BriraRio.SDK): the project's own EventType file, moved here unchanged so the SDK is whole in stubs.
namespace BrataRen.Framework.BriraRio.SDK
{
	public enum EventType
	{
		/// <summary>
		/// INSTALL is value 0, so default(EventType) reads as INSTALL.
		/// </summary>
		INSTALL,
		LOGIN,
		EVENT,
		REVENUE,
		SERVER_REVENUE
	}
}
