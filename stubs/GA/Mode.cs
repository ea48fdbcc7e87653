// stand-in for the analytics SDK client (BrataRen.Framework.BriraRio.SDK): the project's own Mode file, moved here unchanged so the SDK is whole in stubs.
namespace BrataRen.Framework.BriraRio.SDK
{
	public enum Mode
	{
		/// <summary>
		/// Analytics-only mode, separate from the app-wide GGMode enum.
		/// </summary>
		DEBUG,
		PROD
	}
}
