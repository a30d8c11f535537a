/*
 * Keeps an id-keyed catalogue of ships, each with a price, default colours, a base value per stat
 * and a list of per-level upgrade costs. Ownership, stat levels and paint choices live on Player;
 * these methods read and write them, charge through Economy, report to Track and credit
 * MetagameCounterJob counters. Static helpers check the whole fleet for ownership, upgrades and
 * the fleet bonus.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ship catalogue. A stat's total is the ship's base plus the player's level; statLevels
/// holds the credit cost of each level.
/// </summary>
public class Spaceship
{
	public enum StatType { Cargo, Hull, Damage }

	private static Dictionary<string, Spaceship> ships = new Dictionary<string, Spaceship>();

	public string id;
	public string name;
	public string prefab;
	public int crew;
	public int cost;
	public bool costPremium;

	private Color defaultPrimary;
	private Color defaultSecondary;
	private Dictionary<StatType, int> baseStats = new Dictionary<StatType, int>();
	private Dictionary<StatType, int[]> levelCosts = new Dictionary<StatType, int[]>();

	public static void load(JSONObject table)
	{
		ships.Clear();
		foreach (JSONObject row in JSONUtils.rows(table)) {
			Spaceship s = new Spaceship();
			s.id = JSONUtils.getString(row, "id", string.Empty);
			s.name = JSONUtils.getString(row, "name", s.id);
			s.prefab = JSONUtils.getString(row, "prefab", s.id);
			s.crew = JSONUtils.getInt(row, "crew", 0);
			s.cost = JSONUtils.getInt(row, "cost", 0);
			s.costPremium = JSONUtils.getBool(row, "costPremium", false);
			// Missing colour channels default to 1, so a ship without colours is white.
			s.defaultPrimary = readColor(row["primaryColor"]);
			s.defaultSecondary = readColor(row["secondaryColor"]);

			JSONObject stats = row["stats"];
			foreach (StatType t in Enum.GetValues(typeof(StatType))) {
				// Stats are looked up by enum name, such as "Hull"; a missing stat gets base 0 and
				// no level costs, so its max level is 0.
				JSONObject stat = stats == null ? null : stats[t.ToString()];
				s.baseStats[t] = JSONUtils.getInt(stat, "base", 0);
				float[] costs = JSONUtils.getFloatArray(stat, "levels");
				// Costs are cast to int, dropping any fraction.
				s.levelCosts[t] = Array.ConvertAll(costs, c => (int)c);
			}
			ships[s.id] = s;
		}
	}

	private static Color readColor(JSONObject c)
	{
		return new Color(JSONUtils.getFloat(c, "r", 1), JSONUtils.getFloat(c, "g", 1), JSONUtils.getFloat(c, "b", 1));
	}

	public static Spaceship get(string id)
	{
		GameData.load();
		Spaceship s;
		return id != null && ships.TryGetValue(id, out s) ? s : null;
	}

	public static string[] getAllKeys()
	{
		GameData.load();
		return new List<string>(ships.Keys).ToArray();
	}

	public static bool allPurchased(Player player)
	{
		// get cannot return null here because the ids come from the catalogue; an empty catalogue
		// gives true.
		foreach (string id in getAllKeys()) {
			if (!get(id).playerHasShip(player)) {
				return false;
			}
		}
		return true;
	}

	public static bool allUpgraded(Player player)
	{
		foreach (string id in getAllKeys()) {
			if (!get(id).playerMaxedAll(player)) {
				return false;
			}
		}
		return true;
	}

	public static int playerNumOwned(Player player)
	{
		int owned = 0;
		foreach (string id in getAllKeys()) {
			// Ships the player holds that the catalogue lacks are not counted.
			if (get(id).playerHasShip(player)) {
				owned++;
			}
		}
		return owned;
	}

	public static void addFleetBonus(Player player, Dictionary<string, float> stats)
	{
		bool earned = false;
		foreach (string id in getAllKeys()) {
			// Once one ship qualifies the rest are skipped, and the bonus is added once however
			// many qualify.
			earned = earned || get(id).playerHasFleetBonus(player);
		}
		if (earned) {
			DataUtils.addStats(stats, JSONUtils.getFloatMap(GameData.get("constants"), "fleetBonus"));
		}
	}

	private bool playerMaxedAll(Player player)
	{
		foreach (StatType t in Enum.GetValues(typeof(StatType))) {
			// A stat with no level costs counts as maxed, since 0 is not below 0.
			if (playerStatLevel(player, t) < statMaxLevel(t)) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// The fleet bonus is earned by owning a ship with every stat at its max level; it then adds
	/// the constants' fleetBonus row to whichever ship flies.
	/// </summary>
	public bool playerHasFleetBonus(Player player)
	{
		return playerHasShip(player) && playerMaxedAll(player);
	}

	public string getPrimaryColor(Player player)
	{
		return player.getShipColor(id, true);
	}

	public string getSecondaryColor(Player player)
	{
		return player.getShipColor(id, false);
	}

	public void setPrimaryColor(Player player, ShipColor color)
	{
		player.setShipColor(id, true, color.id);
		// Both the general and the primary paint counters are credited on every change.
		Job.playerCreditJobs(player, MetagameCounterJob.Type.use_paint);
		Job.playerCreditJobs(player, MetagameCounterJob.Type.use_paint_primary);
	}

	public void setSecondaryColor(Player player, ShipColor color)
	{
		player.setShipColor(id, false, color.id);
		Job.playerCreditJobs(player, MetagameCounterJob.Type.use_paint);
		Job.playerCreditJobs(player, MetagameCounterJob.Type.use_paint_secondary);
	}

	public Color getDefaultPrimaryColor()
	{
		return defaultPrimary;
	}

	public Color getDefaultSecondaryColor()
	{
		return defaultSecondary;
	}

	public bool playerHasShip(Player player)
	{
		return player.hasShip(id);
	}

	/// <summary>
	/// Charges the ship's cost (premium when costPremium); false when the player cannot pay.
	/// </summary>
	public bool playerUnlock(Player player)
	{
		// An owned ship returns true without charging.
		if (playerHasShip(player)) {
			return true;
		}
		bool paid = costPremium
			? Economy.spendPremium(player, cost, "ship", id)
			: Economy.spendCredits(player, cost, "ship", id);
		if (!paid) {
			return false;
		}
		// The ship is added only after payment succeeds.
		player.addShip(id);
		if (Track.instance != null) {
			Track.instance.buyShip(id);
		}
		Job.playerCreditJobs(player, MetagameCounterJob.Type.buy_ship);
		return true;
	}

	public int baseStat(StatType stat)
	{
		return baseStats[stat];
	}

	public int statMaxLevel(StatType stat)
	{
		// Max level equals the number of costs: levels [100, 250, 500] allow level 3.
		return levelCosts[stat].Length;
	}

	public int[] statLevels(StatType stat)
	{
		return levelCosts[stat];
	}

	public int playerStatLevel(Player player, StatType stat)
	{
		return player.getStatLevel(id, stat);
	}

	public int playerStatTotal(Player player, StatType stat)
	{
		// Base 2 at level 1 gives a total of 3.
		return baseStat(stat) + playerStatLevel(player, stat);
	}

	/// <summary>
	/// Charges the next level's credit cost; nothing happens when maxed or unaffordable.
	/// </summary>
	public void playerUpgradeStat(Player player, StatType stat)
	{
		int level = playerStatLevel(player, stat);
		int[] costs = statLevels(stat);
		// costs[level] is the price of the next level: at level 1 with [100, 250, 500] it costs
		// 250; at level 3 the length check stops first.
		if (level >= costs.Length || !Economy.spendCredits(player, costs[level], "upgrade", id + "_" + stat)) {
			return;
		}
		// The level rises only after the credits are spent; Track receives the new level as text.
		player.setStatLevel(id, stat, level + 1);
		if (Track.instance != null) {
			Track.instance.upgradeShip(id, stat.ToString(), (level + 1).ToString());
		}
		Job.playerCreditJobs(player, MetagameCounterJob.Type.upgrade_ship);
	}
}
