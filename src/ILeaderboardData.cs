using System.Collections.Generic;

public interface ILeaderboardData {
	string getAvailabilityMessage();
	void load();
	void reset();
	void loadHistoricalData();
	bool isLoaded();
	bool isAvailable();
	List<SocialUser> getLeaderboardData();
	void logScore(int score);
	void logDistance(int amt);
}
