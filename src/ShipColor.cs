/*
 * Keeps an id-keyed catalogue of paints with RGB values and a premium cost, decides whether a
 * player owns one, and sells it through Economy, crediting buy_paint jobs.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The paint catalogue, priced in premium currency. "default" is always owned and stands for the
/// ship's own default colour.
/// </summary>
public class ShipColor
{
	public const string DEFAULT = "default";

	private static Dictionary<string, ShipColor> colors = new Dictionary<string, ShipColor>();

	public string id;
	public int cost;
	public float r, g, b;

	public static void load(JSONObject table)
	{
		colors.Clear();
		foreach (JSONObject row in JSONUtils.rows(table)) {
			ShipColor c = new ShipColor();
			c.id = JSONUtils.getString(row, "id", string.Empty);
			c.cost = JSONUtils.getInt(row, "cost", 0);
			// Missing channels default to 1, so an empty row is white.
			c.r = JSONUtils.getFloat(row, "r", 1);
			c.g = JSONUtils.getFloat(row, "g", 1);
			c.b = JSONUtils.getFloat(row, "b", 1);
			colors[c.id] = c;
		}
	}

	public static ShipColor get(string id)
	{
		GameData.load();
		ShipColor c;
		return id != null && colors.TryGetValue(id, out c) ? c : null;
	}

	public static string[] getAllKeys()
	{
		GameData.load();
		return new List<string>(colors.Keys).ToArray();
	}

	public Color toColor()
	{
		return new Color(r, g, b);
	}

	public bool playerHasPurchased(Player player)
	{
		// Free paints, with a cost of 0 or less, count as owned without being in player.colors.
		return id == DEFAULT || cost <= 0 || player.colors.Contains(id);
	}

	public void playerPurchase(Player player)
	{
		// Owned paints cost nothing, and a failed spend returns quietly: with a cost of 50 and 30
		// premium nothing changes.
		if (playerHasPurchased(player) || !Economy.spendPremium(player, cost, "paint", id)) {
			return;
		}
		player.colors.Add(id);
		Job.playerCreditJobs(player, MetagameCounterJob.Type.buy_paint);
	}
}
