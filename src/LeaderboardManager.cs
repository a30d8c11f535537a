using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Front for the leaderboards: the primary data (Facebook + App42) and a secondary board (Game
/// Center). Scores go to both; loading and availability come from the primary.
/// </summary>
public class LeaderboardManager {

	public enum Type {
		Score,
		Distance,
		ScoreWeekly,
		DistanceWeekly
	}

	private ILeaderboardData data;
	private ISecondaryLeaderboard secondary;
	private Dictionary<Type, LeaderboardSnapshot> snapshots = new Dictionary<Type, LeaderboardSnapshot>();

	public static void create() {
		GlobalState.leaderboardManager = new LeaderboardManager();
	}

	public void setData(ILeaderboardData leaderboardData) {
		data = leaderboardData;
	}

	public void setSecondaryLeaderboard(ISecondaryLeaderboard leaderboard) {
		secondary = leaderboard;
	}

	public bool isAvailable() {
		return data != null && data.isAvailable();
	}

	/// <summary>
	/// Loads the current boards, then last week's snapshot.
	/// </summary>
	public void load() {
		if (data != null) {
			data.load();
			data.loadHistoricalData();
		}
	}

	/// <summary>
	/// Every row of a board, the local player included, highest first.
	/// </summary>
	public List<SocialUser> getLeaderboardData(Type type) {
		List<SocialUser> rows = data != null ? data.getLeaderboardData() : new List<SocialUser>();
		SocialUser me = SocialUser.getCurrent();
		if (me != null && !rows.Contains(me)) {
			rows.Add(me);
		}
		rows.Sort((a, b) => b.getScore(type).CompareTo(a.getScore(type)));
		return rows;
	}

	public void logScore(int score) {
		if (data != null) {
			data.logScore(score);
		}
		if (secondary != null) {
			secondary.logScore(score);
		}
	}

	public void logDistance(int distance) {
		if (data != null) {
			data.logDistance(distance);
		}
		if (secondary != null) {
			secondary.logDistance(distance);
		}
	}

	public void recordHistoricalData(Type type, LeaderboardSnapshot snapshot) {
		Debug.Log("Leaderboard snapshot recorded: " + type);
		snapshots[type] = snapshot;
	}

	public LeaderboardSnapshot getSnapshot(Type type) {
		return snapshots.ContainsKey(type) ? snapshots[type] : null;
	}

	/// <summary>
	/// The most recent Monday, 00:00 local time.
	/// </summary>
	public static DateTime getWeekStart() {
		DateTime today = DateTime.Today;
		int daysSinceMonday = ((int)today.DayOfWeek + 6) % 7;
		return today.AddDays(-daysSinceMonday);
	}

	public static int getWeekLength() {
		return 7;
	}
}
