namespace BrataRen.Framework.Services.StoreSystem
{
	/// <summary>
	/// Why a purchase failed; UIUtils.GetStoreErrorMessage words each one for the player.
	/// </summary>
	public enum StoreError
	{
		STORE_ERROR,
		ALREADY_OWNED,
		PRODUCTS_NOT_FETCHED,
		PRODUCT_NOT_AVAILABLE,
		PURCHASE_CANCELLED
	}
}
