using UnityEngine;

/// <summary>
/// Fallback store with no products behind it: every purchase fails and nothing is granted.
/// </summary>
public class DebugStoreManager : MonoBehaviour, IStoreManager {

	private bool loaded;

	public void initialize() {
		loaded = true;
	}

	public bool isLoaded() {
		return loaded;
	}

	public bool canBuy(SaleItem item) {
		return item.ios_product_id.Length > 0;
	}

	public void buy(SaleItem item) {
		Debug.Log("Debug store: " + item.ios_product_id + " not bought");
		Track.instance.purchase("failed", item.ios_product_id);
		GameHUD.doOnPurchase();
	}

	public string getCost(SaleItem item) {
		return string.Empty;
	}
}
