// stand-in for the analytics SDK client (BrataRen.Framework.BriraRio.SDK): the project's own BufferType file, moved here unchanged so the SDK is whole in stubs.
namespace BrataRen.Framework.BriraRio.SDK
{
	public enum BufferType
	{
		/// <summary>
		/// Adding a member before ASYNC would change its value from 1.
		/// </summary>
		SYNC, 	// 0
		ASYNC 	// 1

	}
}
