/*
 * Holds the constants table that load stores and reads single values from it by key; a missing
 * table or key logs a warning and reads as 0 or an empty string.
 */
using UnityEngine;

public class Constants
{
	private static JSONObject table;

	public static void load(JSONObject data)
	{
		table = data;
	}

	private static JSONObject value(string key)
	{
		GameData.load();
		JSONObject v = table == null ? null : table[key];
		if (v == null) {
			Debug.LogWarning("Missing constant " + key);
		}
		return v;
	}

	public static float getFloat(string key)
	{
		JSONObject v = value(key);
		return v == null ? 0 : v.n;
	}

	public static int getInt(string key)
	{
		JSONObject v = value(key);
		// The cast truncates, so 2.9 reads as 2.
		return v == null ? 0 : (int)v.n;
	}

	public static string getString(string key)
	{
		JSONObject v = value(key);
		return v == null || v.str == null ? string.Empty : v.str;
	}
}
