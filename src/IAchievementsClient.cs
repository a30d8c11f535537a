public interface IAchievementsClient {
	bool canUnlockAchievement();
	void unlockAchievement(Achievement cheevo);
}
