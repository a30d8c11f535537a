/*
 * Keeps an id-keyed catalogue of store items loaded from JSON and applies a purchase to a player:
 * credits and premium through Economy, an optional unlock, and a purchase record that decides
 * whether a one-time item can be bought again. Store product ids map back to item ids.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The store catalogue. Consumable items can always be bought again; the others once.
/// </summary>
public class SaleItem
{
	public enum Category { credits, premium, boost }

	private static Dictionary<string, SaleItem> items = new Dictionary<string, SaleItem>();

	public string id;
	public string ios_product_id;
	public string name;
	public string description;
	public string icon;
	public string saleText;
	public bool showInStore;
	public Category category;
	public bool consumable;
	public int credits;
	public int premium;
	public string unlock;

	public static void load(JSONObject table)
	{
		items.Clear();
		foreach (JSONObject row in JSONUtils.rows(table)) {
			SaleItem item = new SaleItem();
			item.id = JSONUtils.getString(row, "id", string.Empty);
			item.ios_product_id = JSONUtils.getString(row, "ios_product_id", string.Empty);
			item.name = JSONUtils.getString(row, "name", item.id);
			item.description = JSONUtils.getString(row, "description", string.Empty);
			item.icon = JSONUtils.getString(row, "icon", string.Empty);
			item.saleText = JSONUtils.getString(row, "saleText", string.Empty);
			// Items show in the store unless the row says otherwise.
			item.showInStore = JSONUtils.getBool(row, "showInStore", true);
			// An unknown category name makes Enum.Parse throw, ending the load.
			item.category = (Category)Enum.Parse(typeof(Category), JSONUtils.getString(row, "category", "credits"));
			item.consumable = JSONUtils.getBool(row, "consumable", false);
			item.credits = JSONUtils.getInt(row, "credits", 0);
			item.premium = JSONUtils.getInt(row, "premium", 0);
			item.unlock = JSONUtils.getString(row, "unlock", string.Empty);
			items[item.id] = item;
		}
	}

	public static SaleItem get(string id)
	{
		GameData.load();
		SaleItem item;
		return id != null && items.TryGetValue(id, out item) ? item : null;
	}

	public static string[] getAllKeys()
	{
		GameData.load();
		return new List<string>(items.Keys).ToArray();
	}

	public static string getFromIOSID(string productId)
	{
		GameData.load();
		foreach (SaleItem item in items.Values) {
			// Items without a product id are skipped, so an empty productId never matches; no
			// match gives null.
			if (item.ios_product_id.Length > 0 && item.ios_product_id == productId) {
				return item.id;
			}
		}
		return null;
	}

	public void rewardPlayer(Player player)
	{
		// Only positive amounts are granted, each reported with source "store" and this item's id.
		if (credits > 0) {
			Economy.addCredits(player, credits, "store", id);
		}
		if (premium > 0) {
			Economy.addPremium(player, premium, "store", id);
		}
		if (unlock.Length > 0) {
			player.setUnlock(unlock, true);
		}
		// The id is appended on every reward, so a consumable bought twice appears twice.
		player.purchases.Add(id);
	}

	public bool playerHasPurchased(Player player)
	{
		return player.purchases.Contains(id);
	}

	public bool playerCanPurchaseMore(Player player)
	{
		return consumable || !playerHasPurchased(player);
	}
}
