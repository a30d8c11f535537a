using UnityEngine;

/// <summary>
/// Loads Resources/GameData.json once and fills the static tables of the data classes.
/// </summary>
public class GameData
{
	private static JSONObject data;

	public static void load()
	{
		if (data != null) {
			return;
		}

		TextAsset asset = Resources.Load("GameData") as TextAsset;
		if (asset == null) {
			Debug.LogError("GameData not found");
			return;
		}

		data = new JSONObject(asset.text);

		Constants.load(data["constants"]);
		Loc.load(data["strings"]);
		ShipStat.load(data["stats"]);
		Spaceship.load(data["ships"]);
		ShipColor.load(data["colors"]);
		SaleItem.load(data["saleItems"]);
		Powerup.load(data["powerups"]);
		Multiplier.load(data["multipliers"]);
		CrewMember.load(data["crew"]);
		Achievement.load(data["achievements"]);
		Tutorials.load(data["tutorials"]);
		Job.load(data["jobs"]);
	}

	/// <summary>
	/// A top-level table of the data file, or null when absent.
	/// </summary>
	public static JSONObject get(string table)
	{
		load();
		return data == null ? null : data[table];
	}
}
