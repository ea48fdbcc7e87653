/*
 * Supplies the store settings: the Google Play public key and the default product list.
 */
using UnityEngine;
using BrataRen.Framework.Services.StoreSystem;

public class StoreConfig: Config {
	//Google Play public key
	public override string GOOGLE_STOREKEY {
		get {
			return "GOOGLE_PLAY_PUBLIC_KEY_PLACEHOLDER";
  		}
	}
	
	//default skus and prices (production)
	public override BrataRen.Framework.Services.StoreSystem.Product[] defaultProducts {
		get {
			return new BrataRen.Framework.Services.StoreSystem.Product[] {
				new BrataRen.Framework.Services.StoreSystem.Product("com.brataren.tentencolor.removeads", 1, 2.99f, "299", "USD", 0, false)
			};
		}
	}
}
