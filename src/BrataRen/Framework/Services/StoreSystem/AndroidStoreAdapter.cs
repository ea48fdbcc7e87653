/*
 * Implements IStore from the game's StoreConfig. Init, or any later FetchProducts, rebuilds the
 * product list from the default products, wrapping each in a Google SKU whose price is formatted
 * invariantly. Purchases look products up by id and report their outcome through onFail.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Prime31;
using UnityEngine;

namespace BrataRen.Framework.Services.StoreSystem
{
	/// <summary>
	/// Stand-in for Google Play billing: it "fetches" StoreConfig's products as SKUs, and answers
	/// every purchase unpaid (STORE_ERROR) and every restore as failed.
	/// </summary>
	public class AndroidStoreAdapter : IStore
	{
		public event Action<Product> OnPurchaseProduct;

		/// <summary>
		/// Products are rebuilt from this config's defaultProducts on every fetch.
		/// </summary>
		private readonly Config config = new StoreConfig();
		private readonly List<Product> products = new List<Product>();

		/// <summary>
		/// Stays false until the first FetchProducts; PurchaseProductWithID uses it to choose
		/// between its two not-found errors.
		/// </summary>
		public bool didFetchProducts { get; private set; }

		/// <summary>
		/// Connects to billing and queries the products, as the plugin's start does.
		/// </summary>
		public void Init()
		{
			Debug.Log("[AndroidStoreAdapter] Billing stand-in started; purchases are answered unpaid.");
			FetchProducts(null);
		}

		public void FetchProducts(Action<bool> onComplete)
		{
			// Clearing first makes a repeated fetch replace the list rather than duplicate every
			// product.
			products.Clear();
			foreach (Product defaultProduct in config.defaultProducts)
			{
				// Example: defaultPrice 1.5 with currencyText "USD" gives price "1.50 USD";
				// InvariantCulture keeps the dot on any device locale.
				GoogleSkuInfo sku = new GoogleSkuInfo
				{
					productId = defaultProduct.id,
					price = defaultProduct.defaultPrice.ToString("0.00", CultureInfo.InvariantCulture) + " " + defaultProduct.currencyText,
					priceCurrencyCode = defaultProduct.currencyText
				};
				products.Add(new Product(sku, defaultProduct));
			}
			didFetchProducts = true;
			// Init passes null, so the callback is optional.
			if (onComplete != null)
			{
				onComplete(true);
			}
		}

		/// <summary>
		/// Linear scan returning the first match; null for an unknown id, including before any
		/// fetch.
		/// </summary>
		public Product? GetProductWithID(string id)
		{
			foreach (Product product in products)
			{
				if (product.id == id)
				{
					return product;
				}
			}
			return null;
		}

		public void PurchaseProductWithID(string id, Func<Product, bool> onSuccess, Action<StoreError> onFail)
		{
			Product? product = GetProductWithID(id);
			// An unknown id is PRODUCTS_NOT_FETCHED before the first fetch and
			// PRODUCT_NOT_AVAILABLE after it.
			if (product == null)
			{
				onFail(didFetchProducts ? StoreError.PRODUCT_NOT_AVAILABLE : StoreError.PRODUCTS_NOT_FETCHED);
				return;
			}
			Debug.Log("[AndroidStoreAdapter] No billing here: purchase of " + id + " answered unpaid.");
			onFail(StoreError.STORE_ERROR);
		}

		public void RestorePurchases(Action<bool, Product[]> onComplete)
		{
			// The product array is null here, so callers must check the flag before reading it.
			onComplete(false, null);
		}
	}
}
