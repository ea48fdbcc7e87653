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
