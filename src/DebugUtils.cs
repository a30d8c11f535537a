/*
 * Logs a label and then each stat on its own indented name and value line.
 */
using UnityEngine;
using System.Collections.Generic;

public class DebugUtils
{
	public static void printStats(string label, Dictionary<string, float> stats)
	{
		Debug.Log(label);
		foreach (KeyValuePair<string, float> stat in stats) {
			Debug.Log("  " + stat.Key + ": " + stat.Value);
		}
	}
}
