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
