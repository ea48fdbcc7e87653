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
