/*
 * Holds a key-to-text map loaded from a JSON object and looks texts up by key.
 */
using System.Collections.Generic;

public class Loc
{
	private static Dictionary<string, string> strings = new Dictionary<string, string>();

	public static void load(JSONObject table)
	{
		strings.Clear();
		if (table != null && table.keys != null) {
			foreach (string key in table.keys) {
				strings[key] = table[key].str;
			}
		}
	}

	public static string t(string key)
	{
		if (key == null) {
			return string.Empty;
		}
		GameData.load();
		string text;
		// A missing key or null text returns the key itself.
		return strings.TryGetValue(key, out text) && text != null ? text : key;
	}
}
