/*
 * Contract for a leaderboard source that loads entries and logs scores.
 */
using System.Collections.Generic;

public interface ILeaderboardData {
	void load();
	void loadHistoricalData();
	bool isAvailable();
	List<SocialUser> getLeaderboardData();
	void logScore(int score);
	void logDistance(int amt);
}
