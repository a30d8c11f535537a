// The host's part: registers the scenes, starts the game in "GameLoad" and plays the engine's part for typed commands.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// Registers the scenes and loads "Splash", then runs one command per console line until input
	/// ends or run returns false.
	/// </summary>
	public static void Main(string[] args)
	{
		Scenes.register();
		Application.LoadLevel("Splash");
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (!run(line.Trim())) {
				break;
			}
		}
	}

	/// Runs one typed command; false once the game quits.
	public static bool run(string line)
	{
		// Splitting on spaces while dropping empty entries means repeated spaces never produce
		// blank words.
		string[] w = line.Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines whose first word starts with "#" are skipped without being echoed.
		if (w.Length == 0 || w[0].StartsWith("#")) {
			return true;
		}
		// Every other line is echoed before it runs. Arguments are read by position, so each
		// command expects its words to be present, and numeric where they are parsed.
		Console.WriteLine("> " + line);
		switch (w[0]) {
		case "frames":
			Engine.Frames(int.Parse(w[1]));
			break;
		case "click":
			send(w[1], "OnClick", null);
			break;
		case "send":
			// Words after the third are rejoined with single spaces into one argument, so "send
			// Menu Say hi there" passes "hi there".
			send(w[1], w[2], w.Length > 3 ? string.Join(" ", w, 3, w.Length - 3) : null);
			break;
		case "drag":
			drag(float.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4]));
			break;
		case "tap":
			// The centre uses integer division. A tap is a press for one frame, then a release for
			// one frame.
			Vector3 centre = new Vector3(Screen.width / 2, Screen.height / 2, 0);
			Input.SetMouse(true, centre);
			Engine.Frame();
			Input.SetMouse(false, centre);
			Engine.Frame();
			break;
		case "load":
			Application.LoadLevelAdditive(w[1]);
			break;
		case "show":
			Console.WriteLine(show(w[1]));
			break;
		case "state":
			Console.WriteLine(state());
			break;
		case "background":
			Engine.SendToAll("OnApplicationPause", true);
			break;
		case "foreground":
			Engine.SendToAll("OnApplicationPause", false);
			break;
		case "quit":
			Engine.SendToAll("OnApplicationQuit");
			// Returning false ends Main's read loop.
			return false;
		default:
			Console.WriteLine("Unknown command: " + w[0]);
			break;
		}
		return true;
	}

	/// <summary>
	/// Reports when no active object has the name. A message without an argument is sent with no
	/// parameter. An argument that parses as a float is sent as one, so "3" becomes 3f, and any
	/// other argument is sent as a string.
	/// </summary>
	static void send(string name, string message, string arg)
	{
		GameObject target = GameObject.Find(name);
		if (target == null) {
			Console.WriteLine("No active object named " + name);
		} else if (arg == null) {
			target.SendMessage(message);
		} else {
			float number;
			if (float.TryParse(arg, out number)) {
				target.SendMessage(message, number);
			} else {
				target.SendMessage(message, arg);
			}
		}
	}

	/// A press at the first point moved to the second over half a second, then released.
	static void drag(float x1, float y1, float x2, float y2)
	{
		// With 30 steps the press is set on 31 frames, with t running from 0 to 1 in steps of
		// 1/30. "drag 0 0 300 0" moves x by 10 per frame, and one more frame releases at the end
		// point.
		const int steps = 30;
		for (int i = 0; i <= steps; i++) {
			float t = (float)i / steps;
			Input.SetMouse(true, new Vector3(x1 + (x2 - x1) * t, y1 + (y2 - y1) * t, 0));
			Engine.Frame();
		}
		Input.SetMouse(false, new Vector3(x2, y2, 0));
		Engine.Frame();
	}

	public static string show(string name)
	{
		GameObject target = GameObject.Find(name);
		if (target == null) {
			return name + ": not active";
		}
		// Returns the label's text when there is a UILabel, otherwise just reports that the object
		// is active.
		UILabel label = target.GetComponent<UILabel>();
		return label != null ? name + ": " + label.text : name + ": active";
	}

	public static string state()
	{
		// Gathers a multi-line snapshot covering the run, the player, owned ships, purchases,
		// jobs, displayed ship models, cargo and the leaderboard.
		Player p = Player.getCurrent();
		TouchControls controls = Object.FindObjectOfType<TouchControls>();
		List<string> owned = new List<string>();
		List<string> ships = new List<string>();
		foreach (string id in Spaceship.getAllKeys()) {
			Spaceship s = Spaceship.get(id);
			// Only owned ships are listed, each with its three stat levels and its two colours.
			if (s.playerHasShip(p)) {
				owned.Add(id);
				ships.Add(id + " hull " + s.playerStatLevel(p, Spaceship.StatType.Hull) + " damage " + s.playerStatLevel(p, Spaceship.StatType.Damage)
					+ " cargo " + s.playerStatLevel(p, Spaceship.StatType.Cargo) + " colours " + s.getPrimaryColor(p) + "/" + s.getSecondaryColor(p));
			}
		}
		List<string> bought = new List<string>();
		foreach (string id in SaleItem.getAllKeys()) {
			if (SaleItem.get(id).playerHasPurchased(p)) {
				bought.Add(id);
			}
		}
		List<string> jobs = new List<string>();
		foreach (Job j in Job.playerGetJobs(p)) {
			jobs.Add(j.id + " " + j.goal.getGameProgress() + "/" + j.target);
		}
		List<string> shown = new List<string>();
		foreach (CurrentShip current in Object.FindObjectsOfType<CurrentShip>()) {
			Renderer model = current.GetComponentInChildren<Renderer>();
			if (model != null) {
				// The colours come from the first two materials, which FlightScene's shipModel
				// provides as Primary and Secondary.
				shown.Add(current.name + " " + model.name + " " + model.materials[0].color + " " + model.materials[1].color);
			}
		}
		Cargo cargo = Object.FindObjectOfType<Cargo>();
		// Distance is floored, and the lane shows "-" when there are no TouchControls. Delivered
		// cargo reads 0 while counters is null, and the cargo line names the Cargo's parent or
		// "-". Leaderboard entries with an empty first name are shown as "you", and the line is
		// "-" without a leaderboard manager.
		return "run: score " + GameState.getScore() + ", coins " + GameState.getCoins() + ", distance " + Mathf.FloorToInt(GameState.distance)
			+ ", health " + GameState.health + "/" + GameState.maxHealth + ", shields " + GameState.shieldCharge + ", energy " + GameState.energy
			+ ", lane " + (controls != null ? controls.getCurrentLane().ToString() : "-") + ", alive " + GameState.alive + ", flying " + !GameState.preflight
			+ "\nplayer: credits " + p.getCredits() + ", premium " + p.getPremium() + ", selected " + p.getSelectedShip()
			+ ", owned " + string.Join(",", owned) + "\nships: " + string.Join("; ", ships)
			+ "\npurchases: " + string.Join(",", bought) + "\njobs: " + string.Join("; ", jobs) + "\nshown: " + string.Join("; ", shown)
			+ "\ncargo: delivered " + (GameState.counters == null ? 0 : GameState.getCounter(CounterJob.Type.deliver_cargo)) + ", Cargo on " + (cargo != null && cargo.transform.parent != null ? cargo.transform.parent.name : "-")
			+ "\nleaderboard: " + (GlobalState.leaderboardManager == null ? "-" : string.Join(", ", GlobalState.leaderboardManager.getLeaderboardData(LeaderboardManager.Type.Score).ConvertAll(u => (u.firstName != "" ? u.firstName : "you") + " " + u.getScore(LeaderboardManager.Type.Score) + " (week " + u.getScore(LeaderboardManager.Type.ScoreWeekly) + ", " + u.getScore(LeaderboardManager.Type.Distance) + " m)")));
	}
}
