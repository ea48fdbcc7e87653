using System;

namespace BrataRen.Framework.Services.StoreSystem
{
	/// <summary>
	/// A billing platform. OnPurchaseProduct reports purchases that arrive outside
	/// PurchaseProductWithID.
	/// </summary>
	public interface IStore
	{
		event Action<Product> OnPurchaseProduct;

		bool didFetchProducts { get; }

		void FetchProducts(Action<bool> onComplete);
		Product? GetProductWithID(string id);
		void PurchaseProductWithID(string id, Func<Product, bool> onSuccess, Action<StoreError> onFail);
		void RestorePurchases(Action<bool, Product[]> onComplete);
	}
}
