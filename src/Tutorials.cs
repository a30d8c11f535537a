/*
 * Keeps the tutorial keys from a data table and reads or sets a player's completed tutorials by a
 * Hook's enum name, so renaming a Hook value changes the key Player stores.
 */
using System.Collections.Generic;

/// <summary>
/// Each hook names the tutorial it completes.
/// </summary>
public class Tutorials
{
	public enum Hook { intro, shields, upgrade }

	private static List<string> tutorials = new List<string>();

	public static void load(JSONObject table)
	{
		// Cleared first so loading again replaces the keys instead of appending to them.
		tutorials.Clear();
		foreach (JSONObject row in JSONUtils.rows(table)) {
			tutorials.Add(row.str);
		}
	}

	public static string[] getAllKeys()
	{
		GameData.load();
		return tutorials.ToArray();
	}

	public static bool isIntroComplete(Player player)
	{
		return tutorialComplete(player, Hook.intro);
	}

	public static bool tutorialComplete(Player player, Hook hook)
	{
		return player.hasCompletedTutorial(hook.ToString());
	}

	public static void triggerHook(Hook hook, Player player)
	{
		player.completeTutorial(hook.ToString());
	}
}
