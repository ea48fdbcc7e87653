/*
 * Holds one store product's id, type, reward, prices and consumable flag, built either from
 * hard-coded defaults or from a Google Play SKU merged with such a default. Products compare by
 * the number in their displayed price text.
 */
using System;
using System.Text.RegularExpressions;
using Prime31;

namespace BrataRen.Framework.Services.StoreSystem
{
	public struct Product: IComparable {
		public int type;
		public string id;
		public int reward;
		public string localPrice;
		public float defaultPrice;
		public string priceText;
		public string currencyText;
		public bool isConsumable;
		
		/// <summary>
		/// priceText starts as defaultPrice.ToString(), so 2.99f yields 2.99 in a culture that uses
		/// a dot separator.
		/// </summary>
		public Product(string id, int type, float defaultPrice, string localPrice, string currencyText, int reward, bool isConsumable) {
			this.id = id;
			this.type = type;
			this.reward = reward;
			this.priceText = defaultPrice.ToString();
			this.localPrice = localPrice;
			this.defaultPrice = defaultPrice;
			this.currencyText = currencyText;
			this.isConsumable = isConsumable;
		}

		/// <summary>
		/// Id, price and currency come from the SKU; type, reward, defaultPrice and consumable flag
		/// are kept from the default product.
		/// </summary>
		public Product(GoogleSkuInfo androidSKU, Product defaultProduct) {
			this.id = androidSKU.productId;
			this.priceText = androidSKU.price;
			this.currencyText = androidSKU.priceCurrencyCode;
			this.localPrice = androidSKU.price;
			this.type = defaultProduct.type;
			this.reward = defaultProduct.reward;
			this.defaultPrice = defaultProduct.defaultPrice;
			this.isConsumable = defaultProduct.isConsumable;
		}
		
		/// <summary>
		/// A null argument sorts before this product; a non-Product argument throws
		/// ArgumentException.
		/// </summary>
		public int CompareTo(object obj) {
			if (obj == null) return 1;
		
			Product? otherProduct = obj as Product?;
			if (otherProduct != null) {
				// Currency symbols and codes are dropped before parsing; a price text that still
				// does not parse compares as 0.
				float priceFloat = 0f;
				// For example US$1.99 becomes 1.99, which is then parsed with the current
				// culture's number format.
				float.TryParse(Regex.Replace(this.priceText, @"[^\d.,]", string.Empty), out priceFloat);
				float otherPriceFloat = 0f;
				float.TryParse(Regex.Replace(otherProduct.Value.priceText, @"[^\d.,]", string.Empty), out otherPriceFloat);
				return priceFloat.CompareTo(otherPriceFloat);
			} else {
				throw new ArgumentException("IComparable: Object is not a Product");
			}
		}
		
		public override string ToString() {
			return String.Format("[Product] " + id + ", price text: " + priceText);
		}
	}
}
