// stand-in for the analytics SDK client (BrataRen.Framework.BriraRio.SDK): the project's own IBuffer file, moved here unchanged so the SDK is whole in stubs.
namespace BrataRen.Framework.BriraRio.SDK
{
	internal interface IBuffer
	{
		void Send(Event anEvent);
		void Persist();
		void KickQueue();
		void DestroyBuffer();
		/// <summary>
		/// True while events are still held and not yet sent.
		/// </summary>
		bool HasPendingEvents ();
	}
}
