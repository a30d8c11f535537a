using System;
using System.Collections.Generic;

/// <summary>
/// One row per stat level; a ship at total level n gets the bonuses of rows 1 to n.
/// </summary>
public class ShipStat
{
	private static Dictionary<string, ShipStat> stats = new Dictionary<string, ShipStat>();

	public string id;
	public Spaceship.StatType type;
	public int level;
	public string description;
	public Dictionary<string, float> bonus;

	public static void load(JSONObject table)
	{
		stats.Clear();
		foreach (JSONObject row in JSONUtils.rows(table)) {
			ShipStat s = new ShipStat();
			s.id = JSONUtils.getString(row, "id", string.Empty);
			s.type = (Spaceship.StatType)Enum.Parse(typeof(Spaceship.StatType), JSONUtils.getString(row, "type", "Hull"));
			s.level = JSONUtils.getInt(row, "level", 0);
			s.description = JSONUtils.getString(row, "description", string.Empty);
			s.bonus = JSONUtils.getFloatMap(row, "bonus");
			stats[s.id] = s;
		}
	}

	public static ShipStat get(string id)
	{
		GameData.load();
		ShipStat s;
		return id != null && stats.TryGetValue(id, out s) ? s : null;
	}

	public static string getKeyForLevel(Spaceship.StatType type, int level)
	{
		GameData.load();
		foreach (ShipStat s in stats.Values) {
			if (s.type == type && s.level == level) {
				return s.id;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Sums the rows of the selected ship's total level of this stat into stats.
	/// </summary>
	public static void addPlayerStats(Player player, Spaceship.StatType type, Dictionary<string, float> stats)
	{
		Spaceship ship = Spaceship.get(player.getSelectedShip());
		if (ship == null) {
			return;
		}
		int total = ship.playerStatTotal(player, type);
		for (int level = 1; level <= total; level++) {
			ShipStat s = get(getKeyForLevel(type, level));
			if (s != null) {
				DataUtils.addStats(stats, s.bonus);
			}
		}
	}
}
