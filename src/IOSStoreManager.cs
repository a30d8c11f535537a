/*
 * Implements the store interface on top of the iOS in-app purchase manager. initialize registers
 * every sale item with a non-empty iOS product id, loads the store and subscribes the purchase and
 * failure handlers. buy shows a waiting modal, which OnPurchase or OnFailure closes. On success
 * the matched item rewards the player, the user is persisted and ads are disabled. Both outcomes
 * refresh the HUD.
 */
using UnityEngine;
using System.Collections.Generic;

public class IOSStoreManager : MonoBehaviour, IStoreManager
{
	public void initialize()
	{
		// Listeners are added only on this path, so calls made after the store has loaded register
		// nothing again.
		if (!isLoaded())
		{
			string[] keys = SaleItem.getAllKeys();
			foreach (string key in keys)
			{
				SaleItem item = SaleItem.get(key);
				if (canBuy(item))
				{
					InAppPurchaseManager.instance.addProductId(item.ios_product_id);
				}
			}

			InAppPurchaseManager.instance.loadStore();
			InAppPurchaseManager.instance.addEventListener("product_bought", OnPurchase);
			InAppPurchaseManager.instance.addEventListener("transaction_failed", OnFailure);
			InAppPurchaseManager.instance.addEventListener("restore_transaction_failed", OnFailure);
		}
	}

	public bool isLoaded()
	{
		return InAppPurchaseManager.instance.isStoreLoaded;
	}

	public bool canBuy(SaleItem item)
	{
		return item.ios_product_id.Length > 0;
	}

	public void buy(SaleItem item)
	{
		Track.instance.purchase("attempt", item.ios_product_id);
		InAppPurchaseManager.instance.buyProduct(item.ios_product_id);
		ResponseModal.startWaiting();
	}

	public string storeName()
	{
		return "iOS App Store";
	}

	public string getCost(SaleItem item)
	{
		// Stays empty when no loaded product matches the item, for example before the store has
		// loaded.
		string cost = string.Empty;

		List<ProductTemplate> products = InAppPurchaseManager.instance.products;
		for (int i = 0; i < products.Count; i++)
		{
			ProductTemplate product = products[i];
			if (product.id == item.ios_product_id)
			{
				cost = product.localizedPrice;
				break;
			}
		}

		return cost;
	}

	void OnPurchase(CEvent e)
	{
		ResponseModal.endWaiting();
		IOSStoreKitResponce response = e.data as IOSStoreKitResponce;
		string itemId = SaleItem.getFromIOSID(response.productIdentifier);
	
		Track.instance.purchase("success", response.productIdentifier);

		// A product id that maps to no sale item still closes the modal, disables ads and
		// refreshes the HUD, but rewards nothing.
		if (itemId != null && itemId.Length > 0)
		{
			SaleItem item = SaleItem.get(itemId);
			item.rewardPlayer(Player.getCurrent());
			User.getCurrent().persist();
		}

		AdManager.instance.disableAdsForPurchase();
		GameHUD.doOnPurchase();
	}

	public void restorePurchases()
	{
		InAppPurchaseManager.instance.restorePurchases();
	}

	void OnFailure(CEvent e)
	{
		ResponseModal.endWaiting();

		IOSMessage.Create("Error", "Transaction Failed");

		Track.instance.purchase("failed", e.name);
		Track.instance.errorLog(e.name + " -> " + e.data.ToString());

		GameHUD.doOnPurchase();
	}
}
