// Stand-in for the iOS native plug-in: App Store billing that never charges; every purchase fails unless a test approves it.
// The store's products and prices are read from IOSNative/products.json; a purchase is answered a quarter of a second later.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class ProductTemplate {
	public string id;
	public string localizedPrice = "";
}

public class IOSStoreKitResponce {
	public string productIdentifier;

	public override string ToString () {
		return "IOSStoreKitResponce " + productIdentifier;
	}
}

public class InAppPurchaseManager : EventDispatcher {
	private const string PAYMENT_NOT_AVAILABLE = "Payment not available";
	private const int PURCHASE_FRAMES = 15;

	private static InAppPurchaseManager mInstance;

	private List<string> productIds = new List<string>();
	private List<ProductTemplate> mProducts = new List<ProductTemplate>();
	private bool storeLoaded = false;
	private int approvedPurchases = 0;

	public static InAppPurchaseManager instance {
		get {
			if (mInstance == null) {
				mInstance = new InAppPurchaseManager();
			}
			return mInstance;
		}
	}

	/// <summary>Lets the next buyProduct succeed (tests only); used up by that purchase.</summary>
	public void approveNextPurchase () {
		approvedPurchases = 1;
	}

	public bool isStoreLoaded {
		get { return storeLoaded; }
	}

	public List<ProductTemplate> products {
		get { return mProducts; }
	}

	public void addProductId (string productId) {
		if (!productIds.Contains(productId)) {
			productIds.Add(productId);
		}
	}

	public void loadStore () {
		Debug.Log("InAppPurchaseManager loadStore");
		LaterFrame.run(delegate {
			string path = Path.Combine(AppContext.BaseDirectory, "IOSNative", "products.json");
			JSONObject prices = new JSONObject(File.Exists(path) ? File.ReadAllText(path) : null);
			mProducts.Clear();
			foreach (string id in productIds) {
				ProductTemplate p = new ProductTemplate();
				p.id = id;
				p.localizedPrice = prices.HasField(id) ? prices[id].str : "";
				mProducts.Add(p);
			}
			storeLoaded = true;
			Debug.Log("InAppPurchaseManager store loaded: " + mProducts.Count + " products");
		});
	}

	public void buyProduct (string productId) {
		bool approved = approvedPurchases > 0;
		approvedPurchases = 0;
		Debug.Log("InAppPurchaseManager buyProduct " + productId);
		LaterFrame.after(PURCHASE_FRAMES, delegate {
			if (approved) {
				IOSStoreKitResponce response = new IOSStoreKitResponce();
				response.productIdentifier = productId;
				Debug.Log("InAppPurchaseManager product_bought " + productId);
				dispatch("product_bought", response);
			} else {
				Debug.Log("InAppPurchaseManager transaction_failed " + productId);
				dispatch("transaction_failed", PAYMENT_NOT_AVAILABLE);
			}
		});
	}

	public void restorePurchases () {
		Debug.Log("InAppPurchaseManager restorePurchases");
		LaterFrame.run(delegate {
			// Restoring always fails here, whatever was bought, whereas the App Store returns the
			// account's earlier purchases.
			dispatch("restore_transaction_failed", PAYMENT_NOT_AVAILABLE);
		});
	}
}
