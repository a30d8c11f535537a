using System.Collections.Generic;

/// <summary>
/// The job catalogue and the player's job slots. A job's goal is the IJob its type names.
/// </summary>
public class Job
{
	private static Dictionary<string, Job> jobs = new Dictionary<string, Job>();

	public string id;
	public string type;
	public string description;
	public float target;
	public int reward;
	public IJob goal;

	public static void load(JSONObject table)
	{
		jobs.Clear();
		foreach (JSONObject row in JSONUtils.rows(table)) {
			Job j = new Job();
			j.id = JSONUtils.getString(row, "id", string.Empty);
			j.type = JSONUtils.getString(row, "type", string.Empty);
			j.description = JSONUtils.getString(row, "description", string.Empty);
			j.target = JSONUtils.getFloat(row, "target", 1);
			j.reward = JSONUtils.getInt(row, "reward", 0);
			j.goal = makeGoal(j.type);
			jobs[j.id] = j;
		}
	}

	private static IJob makeGoal(string type)
	{
		CounterJob.Type counter = CounterJob.stringToType(type);
		if (counter != CounterJob.Type.none) {
			return new CounterJob(counter);
		}
		MetagameCounterJob.Type metagame = MetagameCounterJob.stringToType(type);
		if (metagame != MetagameCounterJob.Type.none) {
			return new MetagameCounterJob(metagame);
		}
		switch (type) {
		case "credits": return new CreditJob();
		case "distance": return new DistanceJob();
		case "own_ships": return new OwnShipsJob();
		case "score": return new ScoreJob();
		case "sector": return new SectorJob();
		case "session": return new SessionJob();
		case "trivial": return new TrivialJob();
		}
		return new UnlockJob(type);
	}

	public static Job get(string id)
	{
		GameData.load();
		Job j;
		return id != null && jobs.TryGetValue(id, out j) ? j : null;
	}

	/// <summary>
	/// Fills the free slots, up to the "jobSlots" constant, with jobs in data order that the
	/// player has neither completed nor holds.
	/// </summary>
	public static void playerFillJobs(Player player)
	{
		GameData.load();
		List<string> slots = player.getJobs();
		int count = Constants.getInt("jobSlots");
		foreach (Job j in jobs.Values) {
			if (slots.Count >= count) {
				break;
			}
			if (!player.completedJobs.Contains(j.id) && !slots.Contains(j.id)) {
				slots.Add(j.id);
			}
		}
	}

	public static List<Job> playerGetJobs(Player player)
	{
		List<Job> result = new List<Job>();
		foreach (string id in player.getJobs()) {
			Job j = get(id);
			if (j != null) {
				result.Add(j);
			}
		}
		return result;
	}

	/// <summary>
	/// Completes every slot job whose goal is met, pays its reward and frees its slot.
	/// </summary>
	public static List<Job> playerCompleteJobs(Player player)
	{
		List<Job> done = new List<Job>();
		foreach (Job j in playerGetJobs(player)) {
			if (j.goal.getGameProgress() >= j.target || j.goal.canAutoComplete()) {
				j.playerComplete(player);
				done.Add(j);
			}
		}
		return done;
	}

	/// <summary>
	/// Completes the slot jobs counting a metagame action (buying, upgrading, painting).
	/// </summary>
	public static List<Job> playerCreditJobs(Player player, MetagameCounterJob.Type action)
	{
		List<Job> done = new List<Job>();
		foreach (Job j in playerGetJobs(player)) {
			MetagameCounterJob m = j.goal as MetagameCounterJob;
			if (m != null && m.shouldCreditJob(action)) {
				j.playerComplete(player);
				done.Add(j);
			}
		}
		return done;
	}

	private void playerComplete(Player player)
	{
		player.getJobs().Remove(id);
		if (!player.completedJobs.Contains(id)) {
			player.completedJobs.Add(id);
		}
		if (reward > 0) {
			Economy.addCredits(player, reward, "job", id);
		}
		if (Track.instance != null) {
			Track.instance.jobComplete(id, "complete");
		}
	}
}
