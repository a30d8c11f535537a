/*
 * Builds computer players from the npcs table, registering each with SocialUser and keeping its
 * own list; their scores then feed leaderboard snapshots.
 */
using System.Collections.Generic;

/// <summary>
/// Computer players from the data's "npcs" table, so the leaderboards are never empty.
/// </summary>
public class NPCManager {

	private static List<SocialUser> npcs = new List<SocialUser>();

	public static void createSocialNPCs() {
		// The local list is rebuilt, while SocialUser.add replaces any registered entry with the
		// same id.
		npcs.Clear();

		JSONObject table = GameData.get("npcs");
		if (table == null) {
			return;
		}

		for (int i = 0; i < table.Count; i++) {
			JSONObject row = table[i];
			SocialUser npc = new SocialUser();
			npc.id = row["id"].str;
			// firstName falls back to the id; a missing score or distance reads as 0.
			npc.firstName = row.HasField("firstName") ? row["firstName"].str : npc.id;
			npc.friend = false;

			int score = row.HasField("score") ? (int)row["score"].n : 0;
			int distance = row.HasField("distance") ? (int)row["distance"].n : 0;
			// NPC bests count for every week too.
			npc.setScore(LeaderboardManager.Type.Score, score);
			npc.setScore(LeaderboardManager.Type.ScoreWeekly, score);
			npc.setScore(LeaderboardManager.Type.Distance, distance);
			npc.setScore(LeaderboardManager.Type.DistanceWeekly, distance);

			npcs.Add(npc);
			SocialUser.add(npc);
		}
	}

	public static List<SocialUser> getNPCS() {
		return npcs;
	}

	public static void addNPCScoresToSnapshot(LeaderboardSnapshot snapshot) {
		foreach (SocialUser npc in npcs) {
			// Each NPC contributes its score for the snapshot's own type.
			snapshot.addScore(npc.id, npc.getScore(snapshot.type), false);
		}
	}
}
