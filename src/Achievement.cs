/*
 * Keeps an id-keyed catalogue of achievements filled from a JSON table; load replaces every entry,
 * and get calls GameData.load() before looking one up.
 */
using System.Collections.Generic;

public class Achievement
{
	private static Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>();

	public string id;
	public string iosId;
	public string name;

	public static void load(JSONObject table)
	{
		achievements.Clear();
		foreach (JSONObject row in JSONUtils.rows(table)) {
			Achievement a = new Achievement();
			a.id = JSONUtils.getString(row, "id", string.Empty);
			a.iosId = JSONUtils.getString(row, "iosId", string.Empty);
			// A row without a name shows its id instead.
			a.name = JSONUtils.getString(row, "name", a.id);
			achievements[a.id] = a;
		}
	}

	public static Achievement get(string id)
	{
		GameData.load();
		Achievement a;
		return id != null && achievements.TryGetValue(id, out a) ? a : null;
	}
}
