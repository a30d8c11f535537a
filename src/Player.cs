/*
 * Holds one player's saved state: wallet, ships with their stat levels and colours, unlocks,
 * tutorials, jobs, weekly best score, daily counters and settings. create builds a new player from
 * the start constants, getCurrent reaches the player through User, and catalogue classes such as
 * Spaceship and Powerup read and write these fields through its methods. Weekly and daily values
 * are checked against the current week or day when read.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The saved progress of one player. Setters do not save; callers persist through User.
/// </summary>
public class Player
{
	public int credits;
	public int premium;
	public string selectedShip = string.Empty;
	public string zone = string.Empty;
	public List<string> ships = new List<string>();
	public Dictionary<string, int> statLevels = new Dictionary<string, int>();
	public Dictionary<string, string> primaryColors = new Dictionary<string, string>();
	public Dictionary<string, string> secondaryColors = new Dictionary<string, string>();
	public List<string> colors = new List<string>();
	public List<string> purchases = new List<string>();
	public List<string> unlocks = new List<string>();
	public string dailyCounterDay = string.Empty;
	public Dictionary<string, int> dailyCounters = new Dictionary<string, int>();
	public List<string> tutorials = new List<string>();
	public List<string> jobs = new List<string>();
	public List<string> completedJobs = new List<string>();
	public Dictionary<string, int> powerupLevels = new Dictionary<string, int>();
	public Dictionary<string, int> multiplierLevels = new Dictionary<string, int>();
	public Dictionary<string, int> crewLevels = new Dictionary<string, int>();
	public int weekHighScore;
	public int lastWeekHighScore;
	public DateTime weekStart;
	public bool audioEnabled = true;
	public bool musicEnabled = true;
	public bool lefty;

	public static Player getCurrent()
	{
		return User.getCurrent().getPlayer();
	}

	public static Player create()
	{
		GameData.load();
		Player p = new Player();
		// Missing constants read as an empty string or 0, so a missing startShip adds an empty id
		// to ships.
		p.selectedShip = Constants.getString("startShip");
		p.ships.Add(p.selectedShip);
		p.credits = Constants.getInt("startCredits");
		p.premium = Constants.getInt("startPremium");
		p.zone = Constants.getString("startZone");
		return p;
	}

	public int getCredits() { return credits; }
	public int getPremium() { return premium; }
	public void addCredits(int amount) { credits += amount; }
	public void addPremium(int amount) { premium += amount; }

	public bool spendCredits(int amount)
	{
		// Negative amounts are refused too, so a spend can never raise the balance; on false
		// nothing changes.
		if (amount < 0 || credits < amount) {
			return false;
		}
		credits -= amount;
		return true;
	}

	public bool spendPremium(int amount)
	{
		if (amount < 0 || premium < amount) {
			return false;
		}
		premium -= amount;
		return true;
	}

	public string getSelectedShip() { return selectedShip; }
	public void setSelectedShip(string shipId) { selectedShip = shipId; }

	public bool hasShip(string shipId) { return ships.Contains(shipId); }

	public void addShip(string shipId)
	{
		if (!ships.Contains(shipId)) {
			ships.Add(shipId);
		}
	}

	public int getStatLevel(string shipId, Spaceship.StatType stat)
	{
		// Keys join ship id and stat name: ship "a" and Hull give "a.Hull".
		return getLevel(statLevels, shipId + "." + stat);
	}

	public void setStatLevel(string shipId, Spaceship.StatType stat, int level)
	{
		statLevels[shipId + "." + stat] = level;
	}

	public string getShipColor(string shipId, bool primary)
	{
		string id;
		// Without a stored choice the id is "default", which ShipColor treats as the ship's own
		// default colour.
		return (primary ? primaryColors : secondaryColors).TryGetValue(shipId, out id) ? id : "default";
	}

	public void setShipColor(string shipId, bool primary, string colorId)
	{
		(primary ? primaryColors : secondaryColors)[shipId] = colorId;
	}

	public bool checkUnlock(string name) { return unlocks.Contains(name); }

	public void setUnlock(string name, bool value)
	{
		// Removing first keeps at most one entry, and a false value just clears it.
		unlocks.Remove(name);
		if (value) {
			unlocks.Add(name);
		}
	}

	public string[] getCrew(int count)
	{
		string[] all = CrewMember.getAllKeys();
		// Clamped to what exists: asking for 5 with 3 crew gives 3, and a negative count gives 0.
		string[] crew = new string[Math.Max(0, Math.Min(count, all.Length))];
		Array.Copy(all, crew, crew.Length);
		return crew;
	}

	public string getCurrentZone() { return zone; }

	public void completeTutorial(string id)
	{
		if (!tutorials.Contains(id)) {
			tutorials.Add(id);
		}
	}

	public bool hasCompletedTutorial(string id) { return tutorials.Contains(id); }

	public string nextTutorial()
	{
		// Returns the first key, in Tutorials.getAllKeys order, not yet completed; an empty string
		// when all are done.
		foreach (string id in Tutorials.getAllKeys()) {
			if (!tutorials.Contains(id)) {
				return id;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Keeps this week's best; at a new week it becomes last week's best (or 0 after a gap).
	/// </summary>
	public void recordScore(int score)
	{
		rollWeek();
		weekHighScore = Math.Max(weekHighScore, score);
	}

	public int getLastWeekHighScore()
	{
		rollWeek();
		return lastWeekHighScore;
	}

	private void rollWeek()
	{
		DateTime current = LeaderboardManager.getWeekStart();
		if (weekStart == current) {
			return;
		}
		// With a week length of 7, a stored start exactly 7 days before the current one carries
		// its best over; any larger gap, or the never-set default, gives 0.
		bool previousWeek = weekStart == current.AddDays(-LeaderboardManager.getWeekLength());
		lastWeekHighScore = previousWeek ? weekHighScore : 0;
		weekHighScore = 0;
		weekStart = current;
	}

	/// <summary>
	/// Counters count for the current day only.
	/// </summary>
	public int getDailyCounter(string key)
	{
		// Uses the local date; a stored day other than today reads 0 without clearing the stored
		// counters.
		if (dailyCounterDay != DateTime.Today.ToString("yyyy-MM-dd")) {
			return 0;
		}
		return getLevel(dailyCounters, key);
	}

	public List<string> getJobs() { return jobs; }

	public bool getAudioEnabled() { return audioEnabled; }
	public bool getMusicEnabled() { return musicEnabled; }
	public bool isLefty() { return lefty; }
	public void setAudioEnabled(bool value) { audioEnabled = value; }
	public void setMusicEnabled(bool value) { musicEnabled = value; }
	public void setLefty(bool value) { lefty = value; }

	public static int getLevel(Dictionary<string, int> levels, string key)
	{
		int level;
		// A missing key is level 0.
		return levels.TryGetValue(key, out level) ? level : 0;
	}
}
