namespace BrataRen.Framework.Services.StoreSystem
{
	/// <summary>
	/// A game's store settings: the Google Play key and the products with their default prices.
	/// </summary>
	public abstract class Config
	{
		public abstract string GOOGLE_STOREKEY { get; }
		public abstract Product[] defaultProducts { get; }
	}
}
