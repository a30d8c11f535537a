/*
 * Keeps a static registry of leaderboard users by id, and each user's score per leaderboard type;
 * setScore overwrites, while newScore and newDistance keep only bests on both the all-time and
 * weekly boards.
 */
using System.Collections.Generic;

/// <summary>
/// A player on the leaderboards: the local player (key "current_user_id"), friends and NPCs, kept
/// in one registry by id.
/// </summary>
public class SocialUser {

	public const string CURRENT_USER_ID = "current_user_id";

	private static Dictionary<string, SocialUser> users = new Dictionary<string, SocialUser>();

	public string id;
	public string firstName;
	public string picture;
	public bool friend;

	private Dictionary<LeaderboardManager.Type, int> scores = new Dictionary<LeaderboardManager.Type, int>();

	public SocialUser() {
	}

	public static void buildCurrent() {
		// An existing current user, with its scores, is kept.
		if (!exists(CURRENT_USER_ID)) {
			SocialUser user = new SocialUser();
			user.id = CURRENT_USER_ID;
			user.firstName = string.Empty;
			add(user);
		}
	}

	public static SocialUser getCurrent() {
		return get(CURRENT_USER_ID);
	}

	public static bool exists(string id) {
		return users.ContainsKey(id);
	}

	public static SocialUser get(string id) {
		SocialUser user;
		// An unknown id leaves user null, so callers get null.
		users.TryGetValue(id, out user);
		return user;
	}

	public static void add(SocialUser user) {
		// A user with an existing id replaces the old entry.
		users[user.id] = user;
	}

	public void setScore(LeaderboardManager.Type type, int score) {
		scores[type] = score;
	}

	public int getScore(LeaderboardManager.Type type) {
		return scores.ContainsKey(type) ? scores[type] : 0;
	}

	public void newScore(int score) {
		keepBest(LeaderboardManager.Type.Score, score);
		keepBest(LeaderboardManager.Type.ScoreWeekly, score);
	}

	public void newDistance(int distance) {
		keepBest(LeaderboardManager.Type.Distance, distance);
		keepBest(LeaderboardManager.Type.DistanceWeekly, distance);
	}

	private void keepBest(LeaderboardManager.Type type, int amount) {
		// Only a higher amount is stored: 120 replaces 100, but 90 does not, and 0 or less never
		// beats the default.
		if (amount > getScore(type)) {
			scores[type] = amount;
		}
	}
}
