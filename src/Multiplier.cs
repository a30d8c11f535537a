using System;
using System.Collections.Generic;

/// <summary>
/// Score and credit multipliers; 1 at level 0.
/// </summary>
public class Multiplier
{
	public enum Type { Score, Credits }

	private static Dictionary<string, Multiplier> multipliers = new Dictionary<string, Multiplier>();

	public string id;
	public Type type;
	public float amount = 1;
	private float[] amounts = new float[0];

	public static void load(JSONObject table)
	{
		multipliers.Clear();
		foreach (JSONObject row in JSONUtils.rows(table)) {
			Multiplier m = new Multiplier();
			m.id = JSONUtils.getString(row, "id", string.Empty);
			m.type = (Type)Enum.Parse(typeof(Type), JSONUtils.getString(row, "type", string.Empty));
			m.amounts = JSONUtils.getFloatArray(row, "amounts");
			multipliers[m.id] = m;
		}
	}

	/// <summary>
	/// The multiplier at the player's level; amount 1 when the data has none of this type.
	/// </summary>
	public static Multiplier playerGetMultiplier(Player player, Type type)
	{
		GameData.load();
		Multiplier result = new Multiplier();
		result.type = type;
		foreach (Multiplier m in multipliers.Values) {
			if (m.type == type && m.amounts.Length > 0) {
				int level = Player.getLevel(player.multiplierLevels, m.id);
				result.id = m.id;
				result.amount = m.amounts[Math.Min(Math.Max(level, 0), m.amounts.Length - 1)];
				break;
			}
		}
		return result;
	}
}
