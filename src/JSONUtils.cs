/*
 * Reads typed values from JSONObject rows, giving the caller's fallback or an empty result when
 * the object, the key or the value is missing or null, so the catalogue loaders never handle
 * absent fields themselves.
 */
using System.Collections.Generic;

public class JSONUtils
{
	public static string getString(JSONObject obj, string key, string fallback)
	{
		JSONObject v = obj == null ? null : obj[key];
		// A value whose str is null also falls back.
		if (v == null || v.IsNull || v.str == null) {
			return fallback;
		}
		return v.str;
	}

	public static float getFloat(JSONObject obj, string key, float fallback)
	{
		JSONObject v = obj == null ? null : obj[key];
		return v == null || v.IsNull ? fallback : v.n;
	}

	public static int getInt(JSONObject obj, string key, int fallback)
	{
		JSONObject v = obj == null ? null : obj[key];
		// The cast truncates, so 2.9 reads as 2.
		return v == null || v.IsNull ? fallback : (int)v.n;
	}

	public static bool getBool(JSONObject obj, string key, bool fallback)
	{
		JSONObject v = obj == null ? null : obj[key];
		return v == null || v.IsNull ? fallback : v.b;
	}

	public static float[] getFloatArray(JSONObject obj, string key)
	{
		JSONObject v = obj == null ? null : obj[key];
		if (v == null || v.list == null) {
			// An absent key or a non-list value gives an empty array, so callers can rely on
			// Length.
			return new float[0];
		}
		float[] result = new float[v.list.Count];
		for (int i = 0; i < result.Length; i++) {
			result[i] = v.list[i].n;
		}
		return result;
	}

	/// <summary>
	/// The numeric fields of an object, e.g. a stat row's bonus amounts.
	/// </summary>
	public static Dictionary<string, float> getFloatMap(JSONObject obj, string key)
	{
		Dictionary<string, float> result = new Dictionary<string, float>();
		JSONObject v = obj == null ? null : obj[key];
		if (v != null && v.keys != null) {
			foreach (string k in v.keys) {
				result[k] = v[k].n;
			}
		}
		return result;
	}

	/// <summary>
	/// The rows of an array table; an absent table has none.
	/// </summary>
	public static List<JSONObject> rows(JSONObject table)
	{
		// The table's own list is returned, not a copy.
		return table == null || table.list == null ? new List<JSONObject>() : table.list;
	}
}
