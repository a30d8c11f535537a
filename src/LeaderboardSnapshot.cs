using System;
using System.Collections.Generic;

/// <summary>
/// One closed week of a board: every user's score between start and end.
/// </summary>
public class LeaderboardSnapshot {

	public LeaderboardManager.Type type;
	public DateTime start;
	public DateTime end;

	private Dictionary<string, int> scores = new Dictionary<string, int>();

	public LeaderboardSnapshot(LeaderboardManager.Type type, DateTime start, DateTime end) {
		this.type = type;
		this.start = start;
		this.end = end;
	}

	public void addScore(string userId, int score, bool isFriend) {
		if (!scores.ContainsKey(userId) || scores[userId] < score) {
			scores[userId] = score;
		}
	}

	public int getScore(string userId) {
		return scores.ContainsKey(userId) ? scores[userId] : 0;
	}
}
