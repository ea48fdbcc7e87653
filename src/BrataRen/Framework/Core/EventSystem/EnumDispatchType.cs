namespace BrataRen.Framework.Core.EventSystem
{
	public enum EnumDispatchType
	{
		ONCE, 		// Remove this after
		/// <summary>
		/// The listener stays registered after each dispatch, unlike ONCE.
		/// </summary>
		CONTINIOUS
	}
}
