/*
 * Keeps an id-keyed catalogue of powerups with a list of amounts indexed by level, and answers
 * level queries against a player's powerupLevels.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// A powerup's strength grows with the current player's level of it.
/// </summary>
public class Powerup
{
	public enum Type { ExtraDamage, ShieldRecharge, Score, Magnet, Invulnerability, EnergyRecharge }

	private static Dictionary<string, Powerup> powerups = new Dictionary<string, Powerup>();

	public string id;
	public Type type;
	public float[] amounts;

	public float amount {
		get { return amountAt(playerLevel(Player.getCurrent())); }
	}

	public static void load(JSONObject table)
	{
		powerups.Clear();
		foreach (JSONObject row in JSONUtils.rows(table)) {
			Powerup p = new Powerup();
			p.id = JSONUtils.getString(row, "id", string.Empty);
			// An absent or unknown type makes Enum.Parse throw, ending the load.
			p.type = (Type)Enum.Parse(typeof(Type), JSONUtils.getString(row, "type", string.Empty));
			p.amounts = JSONUtils.getFloatArray(row, "amounts");
			powerups[p.id] = p;
		}
	}

	public static Powerup get(string id)
	{
		GameData.load();
		Powerup p;
		return id != null && powerups.TryGetValue(id, out p) ? p : null;
	}

	public static string getIdForBonus(Type type)
	{
		GameData.load();
		// The first powerup of that type wins; none gives an empty string.
		foreach (Powerup p in powerups.Values) {
			if (p.type == type) {
				return p.id;
			}
		}
		return string.Empty;
	}

	public static bool allMaxLevel(Player player)
	{
		GameData.load();
		foreach (Powerup p in powerups.Values) {
			// The top level is amounts.Length - 1, so three amounts need level 2; a powerup with
			// no amounts always counts as maxed.
			if (p.playerLevel(player) < p.amounts.Length - 1) {
				return false;
			}
		}
		return true;
	}

	private int playerLevel(Player player)
	{
		return Player.getLevel(player.powerupLevels, id);
	}

	private float amountAt(int level)
	{
		if (amounts.Length == 0) {
			return 0;
		}
		// The level is clamped: with amounts [1, 2, 3], level 5 gives 3 and level -1 gives 1.
		return amounts[Math.Min(Math.Max(level, 0), amounts.Length - 1)];
	}
}
