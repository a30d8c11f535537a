/*
 * Reads and sums name-keyed stat maps, a missing stat counting as 0.
 */
using System.Collections.Generic;

public class DataUtils
{
	public static float getStat(string name, Dictionary<string, float> stats)
	{
		float value;
		return stats.TryGetValue(name, out value) ? value : 0;
	}

	public static void addStats(Dictionary<string, float> stats, Dictionary<string, float> bonus)
	{
		foreach (KeyValuePair<string, float> b in bonus) {
			// Hull 3 plus a bonus of 1 gives 4.
			stats[b.Key] = getStat(b.Key, stats) + b.Value;
		}
	}
}
