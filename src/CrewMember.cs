/*
 * Keeps an id-keyed catalogue of crew members with their max levels and checks a player's crew
 * levels against it; lookups call GameData.load() first.
 */
using System.Collections.Generic;

public class CrewMember
{
	private static Dictionary<string, CrewMember> crew = new Dictionary<string, CrewMember>();

	public string id;
	public string name;
	public int maxLevel;

	public static void load(JSONObject table)
	{
		crew.Clear();
		foreach (JSONObject row in JSONUtils.rows(table)) {
			CrewMember c = new CrewMember();
			c.id = JSONUtils.getString(row, "id", string.Empty);
			c.name = JSONUtils.getString(row, "name", c.id);
			c.maxLevel = JSONUtils.getInt(row, "maxLevel", 0);
			crew[c.id] = c;
		}
	}

	public static CrewMember get(string id)
	{
		GameData.load();
		CrewMember c;
		return id != null && crew.TryGetValue(id, out c) ? c : null;
	}

	/// <summary>
	/// Returns a fresh array, so callers may change it without touching the catalogue.
	/// </summary>
	public static string[] getAllKeys()
	{
		GameData.load();
		return new List<string>(crew.Keys).ToArray();
	}

	public static bool allMaxLevel(Player player)
	{
		GameData.load();
		// True only when every crew member's level in player.crewLevels reaches maxLevel; a
		// missing level counts as 0, and an empty catalogue gives true.
		foreach (CrewMember c in crew.Values) {
			if (Player.getLevel(player.crewLevels, c.id) < c.maxLevel) {
				return false;
			}
		}
		return true;
	}
}
