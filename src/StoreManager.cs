/*
 * Gates purchases and restores behind the IOFACIntegrationService client status, passes allowed
 * requests to the IStore adapter, and turns any remove-ads product it sees into a persisted flag
 * plus an OnStoreUpdate event. Start subscribes to the adapter's purchase event and Destroy
 * unsubscribes, so storeAdapter must be set before Start. Buy success, restore results and the
 * adapter's purchase event all lead into BuyRemoveAds.
 */
using System;
using BrataRen.Framework.Services;
using BrataRen.Framework.Services.Database;
using BrataRen.Framework.Services.OFACIntegrationSDK;
using BrataRen.Framework.Services.StoreSystem;

public class StoreManager: AbstractService, IService {
	public event EventHandler OnStoreUpdate;
	
	/// <summary>
	/// Backed by the persisted remove_ads key; the setter always stores true.
	/// </summary>
	public bool hasRemoveAds {
		get {
			return persistencyService.GetBool("remove_ads");
		} private set {
			persistencyService.SetBool("remove_ads", true);
		}
	}
	
	[ServiceDependency(typeof(IStore))]
	private IStore storeAdapter;
	[ServiceDependency(typeof(IPersistencyService))]
	private IPersistencyService persistencyService;
	
	public StoreManager() : base(null) {
	}
	
	public void Awake() {
	}
	
	public void Start() {
		storeAdapter.OnPurchaseProduct += HandleOnPurchaseProduct;
	}
	
	public void Destroy() {
		storeAdapter.OnPurchaseProduct -= HandleOnPurchaseProduct;
	}
	
	/// <summary>
	/// Only the exact status string enabled proceeds to Buy; any other status, or a failed status
	/// lookup, reports StoreError.STORE_ERROR through onFail.
	/// </summary>
	public void BuyProduct(string key, Func<Product, bool> onSuccess, Action<StoreError> onFail) {
		ServiceLocator.Instance.GetService<IOFACIntegrationService>().CheckStatusForClient(
			status =>
			{
				if (status == "enabled")
				{
					pk.Debug("OFAC status enabled. Purchasing can be made.");
					this.Buy(key, onSuccess, onFail);
				}
				else {
					pk.Warning("OFAC status disabled. Purchasing cannot be made.");
					onFail(StoreError.STORE_ERROR);
					
				}
			},
			() =>
			{
				pk.Warning("OFAC status retrieval failed. Purchasing cannot be made.");
				onFail(StoreError.STORE_ERROR);
			});
	}

	/// <summary>
	/// On success the remove-ads key is unlocked before onSuccess runs, and onSuccess's bool result
	/// is handed back to the adapter.
	/// </summary>
	private void Buy(string key, Func<Product, bool> onSuccess, Action<StoreError> onFail) {
		storeAdapter.PurchaseProductWithID(key,
			delegate (Product p) {
				pk.Info(string.Format("Purchase Successful: {0}", key));
				switch(key) {
					case "com.brataren.tentencolor.removeads": BuyRemoveAds(); break;
					default: break;
				}
				return onSuccess(p);
			}, onFail);
	}

	/// <summary>
	/// Same status gate as BuyProduct, but failures call onFail with no error value.
	/// </summary>
	public void RestorePurchases(Action onSuccess, Action onFail) {
		ServiceLocator.Instance.GetService<IOFACIntegrationService>().CheckStatusForClient(
			status =>
			{
				if (status == "enabled")
				{
					pk.Debug("OFAC status enabled. Purchasing can be made.");
					this.Restore(onSuccess, onFail);
				}
				else {
					pk.Warning("OFAC status disabled. Purchasing cannot be made.");
					onFail();
					
				}
			},
			() =>
			{
				pk.Warning("OFAC status retrieval failed. Purchasing cannot be made.");
				onFail();
			});
	}
	
	/// <summary>
	/// Products are fetched first when the adapter has not fetched them yet; a failed fetch or
	/// restore calls onFail, and onSuccess runs only after restored products are applied.
	/// </summary>
	private void Restore(Action onSuccess, Action onFail) {
		Action<bool, Product[]> restoreAction = delegate(bool isSuccess, Product[] products) {
			if (isSuccess) {
				RestorePurchases(products);
				onSuccess();
			} else {
				onFail();
			}
		};

		if (storeAdapter.didFetchProducts) {
			storeAdapter.RestorePurchases(restoreAction);
		} else {
			storeAdapter.FetchProducts(delegate(bool success) {
					if (success) {
						storeAdapter.RestorePurchases(restoreAction);
					} else {
						onFail();
					}
			});
		}
	}
	
	/// <summary>
	/// Returns early once the flag is persisted, so later calls from purchase, restore or the
	/// purchase event neither write again nor raise OnStoreUpdate.
	/// </summary>
	private void BuyRemoveAds() {
		if (hasRemoveAds) {
			return;
		}
		
		hasRemoveAds = true;
		
		if (OnStoreUpdate != null) {
			OnStoreUpdate(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// A null array is ignored; each product with the remove-ads id calls BuyRemoveAds.
	/// </summary>
	private void RestorePurchases(Product[] products) {
		if (products == null) {
			return;
		}

		for (var i = 0; i < products.Length; i++) {
			switch (products[i].id) {
				case "com.brataren.tentencolor.removeads": BuyRemoveAds(); break;
			}
		}
	}

	private void HandleOnPurchaseProduct(Product product) {
		switch (product.id) {
			case "com.brataren.tentencolor.removeads": BuyRemoveAds(); break;
		}
	}
}
